// Stands in for the spline library the ball flight uses: Spline, a curve through control points
// (Catmull-Rom), sampled by a parameter 0..1 and placed in the world by a start position and a
// rotation.
using UnityEngine;

public class Spline
{
	Vector3[] m_Points;
	Vector3 m_StartPos = Vector3.zero;
	Quaternion m_Rotation = Quaternion.identity;
	bool m_bApplyRotate;
	float m_Ratio;

	/// <summary>
	/// Takes the first count points. False when there are fewer than two.
	/// </summary>
	public bool Initialize(int count, Vector3[] points)
	{
		if (points == null || count < 2 || points.Length < count)
			return false;
		m_Points = new Vector3[count];
		for (int i = 0; i < count; ++i)
			m_Points[i] = points[i];
		return true;
	}

	public void SetApplyRotate(bool apply)
	{
		m_bApplyRotate = apply;
	}

	public void SetRotation(Quaternion rot)
	{
		m_Rotation = rot;
	}

	public void SetStartPos(Vector3 pos)
	{
		m_StartPos = pos;
	}

	public float GetRatio()
	{
		return m_Ratio;
	}

	/// <summary>
	/// The point at t (0 = first control point, 1 = last). With the rotation applied, the curve is
	/// turned by the rotation and moved to the start position: start + rotation * point.
	/// </summary>
	public Vector3 FindPosition(float t)
	{
		Vector3 p = FindABSPosition(t);
		return m_bApplyRotate ? m_StartPos + m_Rotation * p : p;
	}

	public Vector3 FindPosition(Quaternion rot, Vector3 startPos, float t)
	{
		return startPos + rot * FindABSPosition(t);
	}

	/// <summary>
	/// The point at t on the curve as given, without the start position and rotation.
	/// </summary>
	public Vector3 FindABSPosition(float t)
	{
		if (m_Points == null)
			return Vector3.zero;
		int last = m_Points.Length - 1;
		float f = Mathf.Clamp01(t) * last;
		int i = Mathf.Min((int)f, last - 1);
		float u = f - i;
		Vector3 p0 = m_Points[Mathf.Max(i - 1, 0)];
		Vector3 p1 = m_Points[i];
		Vector3 p2 = m_Points[i + 1];
		Vector3 p3 = m_Points[Mathf.Min(i + 2, last)];
		float u2 = u * u, u3 = u2 * u;
		return 0.5f * ((2f * p1) + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
	}

	public void OnDrawGizmos()
	{
	}
}
