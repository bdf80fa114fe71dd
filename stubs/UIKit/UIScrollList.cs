// Stands in for the UI kit the scenes are built with: UIScrollList (a list of item containers that
// keeps its items, the last clicked control, the selected and the snapped item) and
// UIListItemContainer (an item: a prefab whose child controls are found by name).
using System.Collections.Generic;
using UnityEngine;

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	int m_OrigIndex = -1;
	public int Alignment;
	// The list holding this item, set by UIScrollList.AddItem.
	internal UIScrollList m_List;
	// Taken out of its list and not given to one again (a pooled row left active off screen).
	internal bool m_LetGo;

	// The place of the item in its list, or -1.
	public int Index
	{
		get { return m_List == null ? -1 : m_List.m_Items.IndexOf(this); }
	}

	public int OrigIndex
	{
		get { return m_OrigIndex; }
		set { m_OrigIndex = value; }
	}

	public void BuildFinderData()
	{
	}

	public IUIObject FindElement(string name)
	{
		return GetElement(name);
	}

	/// <summary>
	/// The child object of that name (at any depth), as the UI kit component it holds, or as a bare
	/// element. On a blank placeholder item a missing child comes as a placeholder too.
	/// </summary>
	public IUIObject GetElement(string name)
	{
		GameObject go = FindChild(name);
		if (go == null)
			return null;
		foreach (Component c in go.GetComponents<Component>())
			if (c is IUIObject)
				return (IUIObject)c;
		return go.AddComponent<UIElementObject>();
	}

	public SpriteText GetTextElement(string name)
	{
		GameObject go = FindChild(name);
		return go == null ? null : go.GetComponent<SpriteText>();
	}

	GameObject FindChild(string name)
	{
		Transform t = FindDeep(transform, name);
		if (t == null)
			t = transform.Find(name);
		return t == null ? null : t.gameObject;
	}

	static Transform FindDeep(Transform parent, string name)
	{
		foreach (Transform child in parent)
		{
			if (child.name == name)
				return child;
			Transform t = FindDeep(child, name);
			if (t != null)
				return t;
		}
		return null;
	}
}

public class UIScrollList : MonoBehaviour, IUIObject
{
	// A click on an item invokes this method (by name, no arguments) on this script.
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public Camera renderCamera;
	public Vector2 viewableArea;

	internal List<UIListItemContainer> m_Items = new List<UIListItemContainer>();
	IUIObject m_LastClicked;
	UIListItemContainer m_Selected;
	UIListItemContainer m_Snapped;
	float m_ScrollPos;
	bool m_bDragToLimit;
	bool m_bStarted;

	public bool Started { get { return m_bStarted; } }

	public void Start()
	{
		if (m_bStarted)
			return;
		m_bStarted = true;
		if (renderCamera == null)
			renderCamera = Camera.main;
		if (renderCamera == null)
			renderCamera = GameObject.Find("UICamera").GetComponent<Camera>();
	}

	public void UpdateCamera()
	{
	}

	public int Count { get { return m_Items.Count; } }

	public IUIListObject GetItem(int index)
	{
		return (index < 0 || index >= m_Items.Count) ? null : m_Items[index];
	}

	public IUIObject LastClickedControl { get { return m_LastClicked; } }
	public IUIListObject SelectedItem { get { return m_Selected; } }
	// The item the list came to rest on; none until the list has items and has settled (LateUpdate).
	public IUIListObject SnappedItem { get { return m_Snapped; } }

	public void AddItem(GameObject item)
	{
		UIListItemContainer c = item.GetComponent<UIListItemContainer>();
		if (c == null)
			c = item.AddComponent<UIListItemContainer>();
		AddItem(c);
	}

	public void AddItem(IUIListObject item)
	{
		UIListItemContainer c = (UIListItemContainer)item;
		if (c.OrigIndex < 0)
			c.OrigIndex = m_Items.Count;
		c.m_List = this;
		c.m_LetGo = false;
		c.transform.parent = transform;
		// the list shows what it is given (the league's pooled rows come to it inactive)
		c.gameObject.SetActive(true);
		m_Items.Add(c);
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= m_Items.Count)
			return;
		UIListItemContainer c = m_Items[index];
		m_Items.RemoveAt(index);
		Forget(c);
		if (destroy)
			Destroy(c.gameObject);
	}

	public void ClearList(bool destroy)
	{
		List<UIListItemContainer> items = m_Items;
		m_Items = new List<UIListItemContainer>();
		foreach (UIListItemContainer c in items)
		{
			if (c == null)
				continue;
			Forget(c);
			if (destroy)
				Destroy(c.gameObject);
		}
		m_LastClicked = null;
	}

	void Forget(UIListItemContainer c)
	{
		c.m_List = null;
		c.m_LetGo = true;
		if (m_Selected == c)
			m_Selected = null;
		if (m_Snapped == c)
			m_Snapped = null;
		if (m_LastClicked != null && m_LastClicked.gameObject != null && m_LastClicked.gameObject.transform.IsChildOf(c.transform))
			m_LastClicked = null;
	}

	/// <summary>
	/// A control of an item (or the item) was clicked: it becomes the last clicked control, its item
	/// the selected one, and the list's script method is invoked.
	/// </summary>
	public void DidClick(IUIObject obj)
	{
		m_LastClicked = obj;
		UIListItemContainer c = ItemOf(obj);
		if (c != null)
			m_Selected = c;
		AutoSpriteControlBase.InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
	}

	// The item of this list that holds the object, or null.
	internal UIListItemContainer ItemOf(IUIObject obj)
	{
		if (obj == null || obj.gameObject == null)
			return null;
		for (Transform t = obj.gameObject.transform; t != null; t = t.parent)
			foreach (UIListItemContainer c in t.GetComponents<UIListItemContainer>())
				if (c.m_List == this && m_Items.Contains(c))
					return c;
		return null;
	}

	public void SetSelectedItem(int index)
	{
		m_Selected = (UIListItemContainer)GetItem(index);
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		UIListItemContainer c = (UIListItemContainer)GetItem(index);
		if (c != null)
			SnapTo(c);
	}

	public void ScrollToItem(IUIListObject item, float scrollTime)
	{
		UIListItemContainer c = item as UIListItemContainer;
		if (c != null && m_Items.Contains(c))
			SnapTo(c);
	}

	public void ScrollToItemOrigIndex(int origIndex, float scrollTime)
	{
		foreach (UIListItemContainer c in m_Items)
			if (c.OrigIndex == origIndex)
			{
				SnapTo(c);
				return;
			}
	}

	// The list comes to rest on the item; the scroll position follows (0 first item .. 1 last).
	internal void SnapTo(UIListItemContainer c)
	{
		if (c == null)
			return;
		m_Snapped = c;
		int i = m_Items.IndexOf(c);
		m_ScrollPos = m_Items.Count > 1 ? (float)i / (m_Items.Count - 1) : 0f;
	}

	public float ScrollPosition
	{
		get { return m_ScrollPos; }
		set { ScrollListTo(value); }
	}

	public void ScrollListTo(float pos)
	{
		m_ScrollPos = Mathf.Clamp01(pos);
	}

	// No finger drags the list here.
	public bool OnDrag { get { return false; } }

	public bool IsDragToLimit()
	{
		return m_bDragToLimit;
	}

	public void SetDrageToLimit(bool b)
	{
		m_bDragToLimit = b;
	}

	/// <summary>
	/// A list with items that has not come to rest on one settles on its first item.
	/// </summary>
	public void LateUpdate()
	{
		if (m_Snapped == null && m_Items.Count > 0)
			SnapTo(m_Items[0]);
	}

	internal string Describe()
	{
		return "UIScrollList items=" + m_Items.Count
			+ " selected=" + (m_Selected == null ? -1 : m_Items.IndexOf(m_Selected))
			+ " snapped=" + (m_Snapped == null ? -1 : m_Items.IndexOf(m_Snapped));
	}
}
