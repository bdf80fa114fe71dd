// Stands in for the UI kit the scenes are built with: the interfaces of its controls and list items.
using UnityEngine;

/// <summary>
/// A UI element: the controls, the scroll list, and the elements a list item hands out.
/// </summary>
public interface IUIObject
{
	GameObject gameObject { get; }
	Transform transform { get; }
	T GetComponent<T>();
}

/// <summary>
/// An item of a UIScrollList (UIListItemContainer).
/// </summary>
public interface IUIListObject : IUIObject
{
	int OrigIndex { get; set; }
	int Index { get; }
	IUIObject GetElement(string name);
	SpriteText GetTextElement(string name);
}

/// <summary>
/// Put on a child object of a list item that holds no UI kit component of its own, when it is
/// handed out as an element (UIListItemContainer.GetElement).
/// </summary>
public class UIElementObject : MonoBehaviour, IUIObject
{
}
