/// <summary>
/// Watches a subject that sends an extra value with each change (TeamData sends the member).
/// </summary>
public interface IObserverExt<T>
{
    void Notify(long status, T subject, object opt);
}
