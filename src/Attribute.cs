/*
 * Component that holds a single MESH_ATTRIBUTE value on its object.
 */
using UnityEngine;

public class Attribute : MonoBehaviour {
	public MESH_ATTRIBUTE m_MeshAttrib;
}
