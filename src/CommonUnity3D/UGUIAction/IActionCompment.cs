using UnityEngine;

namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// What an action may change on the node that runs it.
    /// </summary>
    public interface IActionCompment
    {
        Vector2 Position2D { get; set; }
        Vector2 Scale { get; set; }
        float Alpha { get; set; }
    }
}
