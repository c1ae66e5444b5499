/// <summary>
/// A data store that tells its observers when it changes; status says what changed.
/// </summary>
public interface ISubject<T>
{
    void AttachObserver(IObserver<T> ob);
    void DetachObserver(IObserver<T> ob);
    void Notify(long status);
}
