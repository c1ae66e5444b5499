using UnityEngine;

/// <summary>
/// Decides when the voice sender sends: with ToggleMode 0 while TriggerKey is held, with
/// ToggleMode 1 from one press of TriggerKey to the next; IsStart is the current state.
/// </summary>
public class DefaultTalkController : MonoBehaviour, IUSpeakTalkController
{
    public KeyCode TriggerKey = KeyCode.T;
    public int ToggleMode = 0;
    public bool IsStart = false;

    public void OnInspectorGUI()
    {
    }

    public bool ShouldSend()
    {
        if (ToggleMode == 0)
            IsStart = Input.GetKey(TriggerKey);
        else if (Input.GetKeyDown(TriggerKey))
            IsStart = !IsStart;
        return IsStart;
    }
}
