/// <summary>
/// Set up once with the play scene, then driven through UpdateFrame each frame.
/// </summary>
public interface ISpawnDecorate
{
    void Init(ScenePlayController scenePlayController);

    void UpdateFrame();
}
