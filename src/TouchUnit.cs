/*
 * Holds an id, type and priority, and its Start and Update are empty.
 */
using UnityEngine;

public class TouchUnit : MonoBehaviour
{
    public uint id;

    public int type;

    public int priority;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
