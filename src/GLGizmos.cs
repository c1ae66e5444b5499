using UnityEngine;

/// <summary>Debug shapes drawn in the scene view for one frame.</summary>
public static class GLGizmos
{
    /// <summary>Draws the three axis circles of the sphere.</summary>
    public static void DrawSphere(Vector3 center, float radius, Color color)
    {
        const int n = 16;
        for (int i = 0; i < n; i++)
        {
            float a = i * Mathf.PI * 2 / n, b = (i + 1) * Mathf.PI * 2 / n;
            Vector3 p = new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0) * radius, q = new Vector3(Mathf.Cos(b), Mathf.Sin(b), 0) * radius;
            Debug.DrawLine(center + p, center + q, color);
            Debug.DrawLine(center + new Vector3(p.x, 0, p.y), center + new Vector3(q.x, 0, q.y), color);
            Debug.DrawLine(center + new Vector3(0, p.x, p.y), center + new Vector3(0, q.x, q.y), color);
        }
    }
}
