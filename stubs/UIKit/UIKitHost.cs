// Stands in for the UI kit's touch handling, for the start program (stubs/Player) and tests: a
// finger's tap on a control, typing into a text field, and a one-line report of a control.
using UnityEngine;

public static class UIKitHost
{
	/// <summary>
	/// Touches the control on go as a finger would (press, then release on it = tap). A control
	/// (UIButton, UIRadioBtn, UIStateToggleBtn, UISlider, ...) that is enabled and shown:
	/// 1. its input delegates (AddInputDelegate / SetInputDelegate, e.g. EZGuiEvent, which reports
	///    to the script's OnUIEvent) hear PRESS, then TAP;
	/// 2. the tap itself: a radio button becomes true (its group false), a toggle steps to its next
	///    state, a button plays soundOnClick;
	/// 3. if the control sits in an item of a UIScrollList, the list snaps to that item and gets
	///    DidClick(control): LastClickedControl = control, SelectedItem = the item, and the list's
	///    scriptWithMethodToInvoke.methodToInvoke runs;
	/// 4. the control's scriptWithMethodToInvoke.methodToInvoke runs (by reflection, at once).
	/// A list item (UIListItemContainer) itself: steps 3 with the item as the clicked control.
	/// False if go holds no control; a disabled control, or one not shown (Shown), takes the touch
	/// and does nothing.
	/// </summary>
	public static bool Click(GameObject go)
	{
		if (go == null)
			return false;
		AutoSpriteControlBase control = ControlOf(go);
		UIListItemContainer item = null;
		if (control == null)
		{
			UIListItemContainer[] items = go.GetComponents<UIListItemContainer>();
			if (items.Length == 0)
				return false;
			item = items[0];
		}
		if (!Shown(go) || (control != null && !control.controlIsEnabled))
			return true;

		if (control != null)
			control.OnInput(POINTER_INFO.INPUT_EVENT.PRESS);
		IUIObject clicked = control != null ? (IUIObject)control : item;
		UIScrollList list = ListOf(go);
		if (list != null)
		{
			list.SnapTo(list.ItemOf(clicked));
			list.DidClick(clicked);
		}
		if (control != null)
			control.OnInput(POINTER_INFO.INPUT_EVENT.TAP);
		return true;
	}

	/// <summary>
	/// Fills the UITextField on go with text, then invokes its scriptWithMethodToInvoke.methodToInvoke
	/// as a commit would; or drags the UISlider on go to the value text (0..1), which invokes its
	/// method as a drag does. False if go holds neither.
	/// </summary>
	public static bool Type(GameObject go, string text)
	{
		if (go == null)
			return false;
		UITextField[] fields = go.GetComponents<UITextField>();
		if (fields.Length == 0)
		{
			UISlider[] sliders = go.GetComponents<UISlider>();
			if (sliders.Length == 0)
				return false;
			sliders[0].Value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
			AutoSpriteControlBase.InvokeMethod(sliders[0].scriptWithMethodToInvoke, sliders[0].methodToInvoke);
			return true;
		}
		fields[0].Commit(text);
		return true;
	}

	/// <summary>
	/// One line for the UI kit control or text on go (kind, text, state/value, colour/material/
	/// texture where set, enabled/disabled), or null if it holds none. The label of a control is
	/// told with the control, not on its own.
	/// </summary>
	public static string Describe(GameObject go)
	{
		if (go == null)
			return null;
		AutoSpriteControlBase control = ControlOf(go);
		if (control != null)
			return control.Describe();
		UIScrollList[] lists = go.GetComponents<UIScrollList>();
		if (lists.Length > 0)
			return lists[0].Describe();
		UIListItemContainer[] items = go.GetComponents<UIListItemContainer>();
		if (items.Length > 0)
			return "UIListItemContainer index=" + items[0].OrigIndex;
		SpriteText[] texts = go.GetComponents<SpriteText>();
		if (texts.Length > 0 && texts[0].m_Owner == null)
			return "SpriteText text='" + texts[0].Text + "'";
		return null;
	}

	/// <summary>
	/// Whether go is shown: active, and not in a row that its list has let go (taken out and left
	/// active off screen, as pooled rows are).
	/// </summary>
	public static bool Shown(GameObject go)
	{
		if (!go.activeInHierarchy)
			return false;
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (UIListItemContainer c in t.GetComponents<UIListItemContainer>())
				if (c.m_LetGo)
					return false;
		return true;
	}

	// The control on go, without adding one to a placeholder.
	static AutoSpriteControlBase ControlOf(GameObject go)
	{
		AutoSpriteControlBase[] controls = go.GetComponents<AutoSpriteControlBase>();
		return controls.Length > 0 ? controls[0] : null;
	}

	// The scroll list whose item holds go, or null.
	static UIScrollList ListOf(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (UIListItemContainer c in t.GetComponents<UIListItemContainer>())
				if (c.m_List != null && c.m_List.m_Items.Contains(c))
					return c.m_List;
		return null;
	}
}
