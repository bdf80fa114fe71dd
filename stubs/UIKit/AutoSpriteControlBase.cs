// Stands in for the UI kit the scenes are built with: AutoSpriteControlBase, the base of the
// touchable controls (enabled flag, label, input delegates, script method to invoke on a tap).
using System;
using System.Reflection;
using UnityEngine;

public abstract class AutoSpriteControlBase : SpriteRoot, IUIObject
{
	public bool controlIsEnabled = true;
	// A tap invokes this method (by name, no arguments) on this script.
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	EZInputDelegate m_InputDelegate;
	SpriteText m_SpriteText;

	/// <summary>
	/// The control's label: a child "control_text" holding a SpriteText, made the first time it is
	/// asked for when the control has none.
	/// </summary>
	public SpriteText spriteText
	{
		get
		{
			if (m_SpriteText == null)
			{
				GameObject label = new GameObject("control_text");
				label.transform.parent = transform;
				m_SpriteText = label.AddComponent<SpriteText>();
				m_SpriteText.m_Owner = this;
			}
			return m_SpriteText;
		}
	}

	// The label's text ("" while the control has no label); setting it makes the label if needed.
	public virtual string Text
	{
		get { return m_SpriteText == null ? "" : m_SpriteText.Text; }
		set { spriteText.Text = value; }
	}

	// A copy made by Instantiate starts without the input delegates of the original.
	protected override void Awake()
	{
		base.Awake();
		m_InputDelegate = null;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		m_InputDelegate += del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		m_InputDelegate = del;
	}

	/// <summary>
	/// A pointer event reaching the control: its input delegates hear it; a TAP then does what the
	/// control does on a tap (OnTap) and invokes the script method.
	/// </summary>
	internal void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		if (m_InputDelegate != null)
			m_InputDelegate(ref ptr);
		if (evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			OnTap();
			InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
		}
	}

	protected virtual void OnTap()
	{
	}

	/// <summary>
	/// Calls the named method without arguments on the script (public or not, as Unity's Invoke).
	/// Nothing happens when either is missing; an exception it throws is logged and the run goes on.
	/// </summary>
	internal static void InvokeMethod(MonoBehaviour script, string method)
	{
		if (script == null || string.IsNullOrEmpty(method))
			return;
		for (Type t = script.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (mi != null)
			{
				try
				{
					mi.Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					EngineHost.Report(e, t.Name + "." + method);
				}
				return;
			}
		}
	}

	internal virtual string Describe()
	{
		return GetType().Name + " text='" + Text + "'" + DescribeState() + DescribeLook() + (controlIsEnabled ? " enabled" : " disabled");
	}

	internal virtual string DescribeState()
	{
		return "";
	}
}
