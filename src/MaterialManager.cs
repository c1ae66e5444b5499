using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the material states laid on a model (covered by scenery, hidden). While HIDDING is held
/// the renderers under it are switched off.
/// </summary>
public class MaterialManager : MonoBehaviour
{
    private readonly HashSet<StateMaterial> mStates = new HashSet<StateMaterial>();

    public void AddMatState(StateMaterial state)
    {
        if (mStates.Add(state))
        {
            Apply();
        }
    }

    public void RemoveMatState(StateMaterial state)
    {
        if (mStates.Remove(state))
        {
            Apply();
        }
    }

    public void ResetMatState()
    {
        mStates.Clear();
        Apply();
    }

    private void Apply()
    {
        bool show = !mStates.Contains(StateMaterial.HIDDING);
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            r.enabled = show;
        }
    }
}
