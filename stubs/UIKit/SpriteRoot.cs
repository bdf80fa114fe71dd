// Stands in for the UI kit the scenes are built with: SpriteRoot (a sprite drawn by a camera; size,
// anchor, colour, material, texture) and PackedSprite. Nothing is drawn; the values are kept.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		UPPER_LEFT
	}

	public ANCHOR_METHOD Anchor = ANCHOR_METHOD.UPPER_LEFT;
	public Camera renderCamera;
	public float width;
	public float height;

	Color m_Color = Color.white;
	Material m_Material;
	Texture2D m_Texture;
	bool m_bStarted;

	public bool Started { get { return m_bStarted; } }

	// The camera is taken when the sprite wakes, so that scripts placing it before its Start find it.
	protected virtual void Awake()
	{
		UIKitSceneWiring.OnControlAwake();
		if (renderCamera == null)
			renderCamera = Camera.main;
	}

	// A sprite the scene held had its camera set there, awake or not.
	internal override void OnPlaceholder()
	{
		renderCamera = Camera.main;
	}

	/// <summary>
	/// Runs once, whether the engine or a script calls it first. Without a camera set, the sprite
	/// takes the main camera, else the scene's "UICamera".
	/// </summary>
	public virtual void Start()
	{
		if (m_bStarted)
			return;
		m_bStarted = true;
		if (renderCamera == null)
			renderCamera = SpriteRoot.DefaultCamera();
	}

	// The main camera, else the scene's "UICamera".
	internal static Camera DefaultCamera()
	{
		Camera camera = Camera.main;
		return camera != null ? camera : GameObject.Find("UICamera").GetComponent<Camera>();
	}

	public void UpdateCamera()
	{
	}

	public Color Color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public void SetColor(Color c)
	{
		m_Color = c;
	}

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public void SetMaterial(Material mat)
	{
		m_Material = mat;
	}

	public void SetTexture(Texture2D tex)
	{
		m_Texture = tex;
	}

	// The colour, material and texture for UIKitHost.Describe, where the scripts set them.
	internal string DescribeLook()
	{
		string s = "";
		if (m_Color != Color.white)
			s += string.Format(" color=({0},{1},{2},{3})", m_Color.r, m_Color.g, m_Color.b, m_Color.a);
		if (m_Material != null)
			s += " material=" + m_Material.name;
		if (m_Texture != null)
			s += " texture=" + m_Texture.name;
		return s;
	}
}

public class PackedSprite : SpriteRoot
{
	public bool autoResize;
}
