// Stand-in for DOTween Pro's DOTweenAnimation: an inspector-made tween, none configured here.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay()
        {
        }

        public void DOPause()
        {
        }

        public void DORestart(bool fromHere = false)
        {
        }
    }
}
