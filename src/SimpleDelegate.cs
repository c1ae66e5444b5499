/// <summary>
/// A listener kept in an event list: data may be handed over first with AssginData, and
/// InvokeAction then runs the call with the last data given.
/// </summary>
public abstract class SimpleDelegate
{
    public abstract void AssginData(object data);

    public abstract void InvokeAction();
}
