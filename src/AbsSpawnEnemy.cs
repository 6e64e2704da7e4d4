/*
 * Spawner base bound to a scene controller through Init. The default Spawn returns null, so
 * callers must allow for no enemy. The protected constructor means only derived types are created.
 */
using UnityEngine;
public class AbsSpawnEnemy
{
    public ScenePlayController scenePlayController;
    protected AbsSpawnEnemy() { }
    public virtual void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
    }
    public virtual AbsEnemyController Spawn()
    {
        return null;
    }
}
