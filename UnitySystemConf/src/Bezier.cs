using UnityEngine;

/// <summary>
/// A cubic Bezier curve through start and end, bent by two control points.
/// </summary>
public class Bezier
{
    private Vector3 m_p0;
    private Vector3 m_p1;
    private Vector3 m_p2;
    private Vector3 m_p3;

    public Bezier(Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        m_p0 = start;
        m_p1 = control;
        m_p2 = control2;
        m_p3 = end;
    }

    /// <summary>
    /// The point at t, 0 at start and 1 at end; t is not clamped, so a value past 1 goes on along
    /// the curve's polynomial.
    /// </summary>
    public Vector3 GetPointAtTime(float t)
    {
        float u = 1f - t;
        return u * u * u * m_p0 + 3f * u * u * t * m_p1 + 3f * u * t * t * m_p2 + t * t * t * m_p3;
    }
}
