using System;

/// <summary>
/// Calls an Action&lt;T&gt; with the data last assigned; data of another type is passed on as
/// default(T).
/// </summary>
public class SimpleDelegateT<T> : SimpleDelegate
{
    private T mData;

    public Action<T> Action { get; private set; }

    public SimpleDelegateT(Action<T> act)
    {
        Action = act;
    }

    public void AssginData(T data)
    {
        mData = data;
    }

    public override void AssginData(object data)
    {
        mData = data is T ? (T)data : default(T);
    }

    public override void InvokeAction()
    {
        if (Action != null)
        {
            Action(mData);
        }
    }
}
