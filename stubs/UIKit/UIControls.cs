// Stands in for the UI kit the scenes are built with: the controls UIButton, UIRadioBtn,
// UIStateToggleBtn, UIProgressBar, UISlider and UITextField. Each keeps what the scripts set.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
	public AudioSource soundOnClick;

	int m_State;

	public void SetState(int state)
	{
		m_State = state;
	}

	protected override void OnTap()
	{
		if (soundOnClick != null)
			soundOnClick.Play();
	}

	internal override string DescribeState()
	{
		return " state=" + m_State;
	}
}

/// <summary>
/// A radio button. Buttons that share a radioGroup number other than 0 are one group: setting one
/// true sets the others false. A tap sets it true.
/// </summary>
public class UIRadioBtn : AutoSpriteControlBase
{
	public int radioGroup;
	public AudioSource soundToPlay;
	// whether the button is lit when it starts (the scene's setting)
	public bool defaultValue;

	bool m_Value;
	int m_State;

	public bool Value
	{
		get { return m_Value; }
		set
		{
			m_Value = value;
			if (!value || radioGroup == 0)
				return;
			foreach (UIRadioBtn other in FindObjectsOfType<UIRadioBtn>())
				if (other != this && other.radioGroup == radioGroup)
					other.m_Value = false;
		}
	}

	public void SetState(int state)
	{
		m_State = state;
	}

	public override void Start()
	{
		if (!Started && defaultValue)
			Value = true;
		base.Start();
	}

	protected override void OnTap()
	{
		if (soundToPlay != null)
			soundToPlay.Play();
		Value = true;
	}

	internal override string DescribeState()
	{
		return " value=" + m_Value + " state=" + m_State + (radioGroup != 0 ? " group=" + radioGroup : "");
	}
}

/// <summary>
/// A button that steps through states. A tap (or ToggleState) moves to the next state and wraps
/// after stateCount states.
/// </summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
	// How many states the button has (the scene's setting; 2 unless a level sets it).
	public int stateCount = 2;

	int m_State;

	public int StateNum { get { return m_State; } }

	public void SetToggleState(int state)
	{
		m_State = state;
	}

	/// <summary>
	/// Moves to the next state and returns it.
	/// </summary>
	public int ToggleState()
	{
		m_State = stateCount > 0 ? (m_State + 1) % stateCount : 0;
		return m_State;
	}

	protected override void OnTap()
	{
		ToggleState();
	}

	internal override string DescribeState()
	{
		return " state=" + m_State;
	}
}

public class UIProgressBar : AutoSpriteControlBase
{
	float m_Value;
	PackedSprite m_EmptySprite;

	public float Value
	{
		get { return m_Value; }
		set { m_Value = value; }
	}

	/// <summary>
	/// The sprite of the bar's empty part: a child "emptySprite", made the first time it is asked for.
	/// </summary>
	public SpriteRoot emptySprite
	{
		get
		{
			if (m_EmptySprite == null)
			{
				GameObject go = new GameObject("emptySprite");
				go.transform.parent = transform;
				m_EmptySprite = go.AddComponent<PackedSprite>();
			}
			return m_EmptySprite;
		}
	}

	internal override string Describe()
	{
		return "UIProgressBar value=" + m_Value + DescribeLook();
	}
}

public class UISlider : AutoSpriteControlBase
{
	float m_Value;

	public float Value
	{
		get { return m_Value; }
		set { m_Value = value; }
	}

	internal override string Describe()
	{
		return "UISlider value=" + m_Value + (controlIsEnabled ? " enabled" : " disabled");
	}
}

/// <summary>
/// A text field. UIKitHost.Type fills it and then invokes its script method, as a commit would.
/// </summary>
public class UITextField : AutoSpriteControlBase
{
	string m_Text = "";

	public override string Text
	{
		get { return m_Text; }
		set { m_Text = value == null ? "" : value; }
	}

	internal void Commit(string text)
	{
		Text = text;
		InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
	}
}
