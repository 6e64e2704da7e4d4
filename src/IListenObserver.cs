/// <summary>
/// A controller that subscribes to the scene's events in InitListenObserver.
/// </summary>
public interface IListenObserver
{
    void InitListenObserver();
}
