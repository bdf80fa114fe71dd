// Stands in for the Unity engine: renderers, cameras, lights, colliders, rigidbodies, projectors, LOD groups and GUI
// textures. Nothing is drawn or simulated; each keeps the state the scripts set and reports it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		internal bool m_Enabled = true;
		internal Material[] m_Materials;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// Comes only from enabled and the object being active, unlike Unity, where it is true only
		/// while some camera renders the object.
		/// </summary>
		public bool isVisible { get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy; } }

		Material[] Mats()
		{
			if (m_Materials == null) { Material m = new Material(); m.m_Name = "Default-Diffuse"; m_Materials = new Material[] { m }; }
			return m_Materials;
		}
		public Material sharedMaterial
		{
			get { Material[] m = Mats(); return m.Length > 0 ? m[0] : null; }
			set { Material[] m = Mats(); if (m.Length > 0) m[0] = value; else m_Materials = new Material[] { value }; }
		}
		/// <summary>
		/// Gives the shared material itself, unlike Unity, which hands out a copy made for this
		/// renderer on first access; a change made here reaches every holder of that material.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return (Material[])Mats().Clone(); } set { m_Materials = value == null ? null : (Material[])value.Clone(); } }
		/// <summary>
		/// Like material, this gives the shared materials (copied as an array, not as materials),
		/// unlike Unity, which hands out copies made for this renderer.
		/// </summary>
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }

		internal override void OnCloned() { if (m_Materials != null) m_Materials = (Material[])m_Materials.Clone(); }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Mesh sharedMesh;
		public bool updateWhenOffscreen;
		internal override void OnPlaceholder() { sharedMesh = new Mesh(); sharedMesh.m_Name = gameObject.name; }
		internal override void OnCloned() { base.OnCloned(); bones = (Transform[])bones.Clone(); }
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] m_Positions = new Vector3[0];
		public bool useWorldSpace = true;
		public void SetVertexCount(int count) { Array.Resize(ref m_Positions, count); }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		internal override void OnCloned() { base.OnCloned(); m_Positions = (Vector3[])m_Positions.Clone(); }
	}

	public class Camera : Behaviour
	{
		internal static Camera s_Main;

		public float fieldOfView = 60f;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
		public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float aspect { get { Rect r = pixelRect; return r.height == 0f ? 1f : r.width / r.height; } }

		// the main camera: the first enabled camera tagged MainCamera; a level would have held one, so a blank one is made if none
		public static Camera main
		{
			get
			{
				foreach (Object o in EngineHost.FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.m_Enabled && c.gameObject.tag == "MainCamera") return c;
				}
				if ((object)s_Main == null || s_Main.m_Destroyed)
				{
					GameObject go = EngineHost.MakePlaceholder("Main Camera", null);
					go.tag = "MainCamera";
					s_Main = go.AddComponent<Camera>();
				}
				return s_Main;
			}
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				// camera space looks down -z (as in OpenGL): flip z of the camera's local space
				Matrix4x4 flip = Matrix4x4.Scale(new Vector3(1f, 1f, -1f));
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}
		public Matrix4x4 projectionMatrix
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				float n = nearClipPlane, f = farClipPlane;
				if (orthographic)
				{
					float h = orthographicSize, w = h * aspect;
					m.m00 = 1f / w; m.m11 = 1f / h; m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
				}
				else
				{
					float t = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
					m.m00 = t / aspect; m.m11 = t; m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
				}
				return m;
			}
		}

		// position in the camera's own space (x right, y up, z forward)
		Vector3 ToLocal(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - transform.position); }
		Vector3 FromLocal(Vector3 p) { return transform.position + transform.rotation * p; }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = ToLocal(position);
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return new Vector3(l.x / w * 0.5f + 0.5f, l.y / h * 0.5f + 0.5f, l.z);
			}
			float th = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			float z = l.z == 0f ? 1e-6f : l.z;
			return new Vector3(l.x / (z * th * aspect) * 0.5f + 0.5f, l.y / (z * th) * 0.5f + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float vx = position.x * 2f - 1f, vy = position.y * 2f - 1f;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return FromLocal(new Vector3(vx * w, vy * h, position.z));
			}
			float th = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			return FromLocal(new Vector3(vx * position.z * th * aspect, vy * position.z * th, position.z));
		}
		public Vector3 ViewportToScreenPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			if (orthographic)
			{
				Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
				return new Ray(o, transform.forward);
			}
			Vector3 p = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
			// The ray starts at the camera's position, unlike Unity, whose ray starts on the near
			// clip plane.
			return new Ray(transform.position, p - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Collider : Component
	{
		internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		internal override void OnPlaceholder() { sharedMesh = new Mesh(); sharedMesh.m_Name = gameObject.name; }
	}

	// keeps the velocity the scripts' forces give it; no physics steps move it
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		/// <summary>
		/// The velocity changes at once, unlike Unity, which applies the force at the next physics
		/// step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Projector : Behaviour
	{
		public float orthoGraphicSize = 10f;
	}

	public class LODGroup : Component
	{
		/// <summary>
		/// Always 1 in this stub, unlike Unity, which gives the number of levels set on the group.
		/// </summary>
		public int lodCount { get { return 1; } }
		public float size = 1f;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
		internal override void OnPlaceholder() { texture = new Texture2D(1, 1); texture.m_Name = gameObject.name; }
	}

}
