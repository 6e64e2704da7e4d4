/*
 * Passes each frame from the camera through CurrentMaterial as a full-screen blit, in edit mode as
 * well as in play mode.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [ExecuteInEditMode]
    public class BasicBlit : MonoBehaviour
    {
        public Material CurrentMaterial;

        void OnRenderImage(RenderTexture src, RenderTexture dst)
        {
            // With no material set, the blit is skipped and dst is not written.
            if (CurrentMaterial != null) Graphics.Blit(src, dst, CurrentMaterial);
        }
    }
}
