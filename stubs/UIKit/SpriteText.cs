// Stands in for the UI kit the scenes are built with: SpriteText, a text drawn by a camera. It keeps
// its text, colour and character size.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public Camera renderCamera;
	public float characterSize = 1f;

	string m_Text = "";
	Color m_Color = Color.white;
	bool m_bStarted;
	// The control whose label this is (AutoSpriteControlBase.spriteText), or null.
	internal AutoSpriteControlBase m_Owner;

	public bool Started { get { return m_bStarted; } }

	void Awake()
	{
		UIKitSceneWiring.OnControlAwake();
	}

	public void Start()
	{
		if (m_bStarted)
			return;
		m_bStarted = true;
		if (renderCamera == null)
			renderCamera = SpriteRoot.DefaultCamera();
	}

	public void UpdateCamera()
	{
	}

	public string Text
	{
		get { return m_Text; }
		set { m_Text = value == null ? "" : value; }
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

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}
}
