using System.Collections.Generic;

/// <summary>
/// The named parameters of a single action and the cell that owns it. A missing float reads as
/// NaN, a missing int as 0, a missing string or object as null.
/// </summary>
public class SingleActionParams
{
    private Dictionary<string, object> mParams;

    public SingleActionParams()
        : this(null)
    {
    }

    public SingleActionParams(Dictionary<string, object> parms)
    {
        mParams = parms ?? new Dictionary<string, object>();
    }

    public SingleCell Owner { get; set; }

    public void SetParam(string name, object value)
    {
        mParams[name] = value;
    }

    public object GetObjectParam(string name)
    {
        object value;
        return mParams.TryGetValue(name, out value) ? value : null;
    }

    public string GetStringParam(string name)
    {
        object value = GetObjectParam(name);
        return value == null ? null : value.ToString();
    }

    public float GetFloatParam(string name)
    {
        object value = GetObjectParam(name);
        return value == null ? float.NaN : System.Convert.ToSingle(value);
    }

    public int GetIntParam(string name)
    {
        int value;
        TryGetIntParam(name, out value);
        return value;
    }

    public bool TryGetIntParam(string name, out int value)
    {
        object o = GetObjectParam(name);
        value = o == null ? 0 : System.Convert.ToInt32(o);
        return o != null;
    }

    public bool TryGetBoolParam(string name, out bool value)
    {
        object o = GetObjectParam(name);
        value = o != null && System.Convert.ToBoolean(o);
        return o != null;
    }
}
