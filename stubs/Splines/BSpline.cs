// Stands in for the spline library the ball tool and cameras use: BSpline (a clamped cubic B-spline
// over control point objects), BSplineControlPoint, BSplineMover (a camera moved along a spline
// toward a target), and HeadLookController (turns a head toward a target).
using UnityEngine;

public class BSplineControlPoint : MonoBehaviour
{
}

public class BSpline : MonoBehaviour
{
	public BSplineControlPoint[] m_controlPoints;

	bool m_bApplyRotation;
	Color m_Color = Color.white;

	public void Initialize()
	{
	}

	public void SetApplyRotation(bool apply)
	{
		m_bApplyRotation = apply;
	}

	public void SetSplineColor(Color c)
	{
		m_Color = c;
	}

	/// <summary>
	/// The point at t (0..1) of the clamped cubic B-spline over the control points' positions: it
	/// starts at the first point and ends at the last. With the rotation applied, the curve is
	/// turned by this object's rotation.
	/// </summary>
	public Vector3 FindPosition(float t)
	{
		if (m_controlPoints == null || m_controlPoints.Length == 0)
			return Vector3.zero;
		int n = m_controlPoints.Length;
		Vector3[] d = new Vector3[n];
		for (int i = 0; i < n; ++i)
			d[i] = m_controlPoints[i].transform.position;
		if (n == 1)
			return d[0];
		int p = Mathf.Min(3, n - 1);
		// clamped knots: p+1 zeros, inner knots, p+1 ones
		int m = n + p + 1;
		float[] knots = new float[m];
		int inner = n - p;
		for (int i = 0; i < m; ++i)
		{
			if (i <= p) knots[i] = 0f;
			else if (i >= n) knots[i] = 1f;
			else knots[i] = (float)(i - p) / inner;
		}
		float u = Mathf.Clamp01(t);
		int k = p;
		while (k < n - 1 && u >= knots[k + 1])
			++k;
		// de Boor
		Vector3[] a = new Vector3[p + 1];
		for (int j = 0; j <= p; ++j)
			a[j] = d[j + k - p];
		for (int r = 1; r <= p; ++r)
			for (int j = p; j >= r; --j)
			{
				int i = j + k - p;
				float den = knots[i + p - r + 1] - knots[i];
				float alpha = den == 0f ? 0f : (u - knots[i]) / den;
				a[j] = (1f - alpha) * a[j - 1] + alpha * a[j];
			}
		Vector3 pos = a[p];
		return m_bApplyRotation ? transform.rotation * pos : pos;
	}
}

public class BSplineMover : MonoBehaviour
{
	public Camera m_RenderCamera;
	public GameObject m_CameraTarget;

	bool m_bActive;

	/// <summary>
	/// Starts the move along the spline (from its start).
	/// </summary>
	public void SetActive()
	{
		m_bActive = true;
	}
}

public class HeadLookController : MonoBehaviour
{
	public Vector3 target;
}
