/*
 * Draws a circle of the given radius with a LineRenderer in local space, in the XY plane.
 */
using UnityEngine;

public class Circle : MonoBehaviour {
    public int segments;
    public float radius;
    LineRenderer line;

    // Use this for initialization
    void Start()
    {
        line = gameObject.GetComponent<LineRenderer>();
        line.SetVertexCount(segments + 1);
        line.useWorldSpace = false;

        CreatePoints();
    }

    void CreatePoints()
    {
        float x;
        float y;
        float z = 0f;
		float fAngle=0f;

		// Starts at (0, radius); at 90 degrees the point is (radius, 0). segments + 1 points close
		// the loop; for example, 4 segments use 90-degree steps and 5 points.
		for (int i = 0; i < (segments + 1); i++)
		{
			x = Mathf.Sin(Mathf.Deg2Rad * fAngle);
			y = Mathf.Cos(Mathf.Deg2Rad * fAngle);

			line.SetPosition(i, new Vector3(x,y,z) * radius);
			fAngle += (360f / segments);
		}
    }
}
