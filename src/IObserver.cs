/// <summary>
/// Watches a subject of type T. Notify returns true when the observer wants to be detached.
/// </summary>
public interface IObserver<T>
{
    bool Notify(long status, T subject);
    void BeforeAttach(T subject);
    void BeforeDetach(T subject);
}
