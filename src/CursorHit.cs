/*
 * Places this object above the point under the mouse and feeds that position to the head-look
 * target.
 */
using UnityEngine;

public class CursorHit : MonoBehaviour {
    public HeadLookController headLook;
    float offset = 1.5f;

    void LateUpdate()
    {
        // Holding an arrow key raises or lowers the height offset by one unit per second.
        if (Input.GetKey(KeyCode.UpArrow)) offset += Time.deltaTime;
        if (Input.GetKey(KeyCode.DownArrow)) offset -= Time.deltaTime;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
        if (Physics.Raycast(ray,out hit))
        {
            transform.position = hit.point + offset * Vector3.up;
        }
        // On a missed raycast, the target keeps the last hit position.
        headLook.target = transform.position;
    }
}
