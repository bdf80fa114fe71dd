using UnityEngine;

/// <summary>
/// Walks a GameObject's transform hierarchy, either calling a handler on each descendant or
/// searching for a transform by name.
/// </summary>
public class GameObjectUtil {

	public delegate void ChildHandler(GameObject child);

	public static void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive) {
		DoIterate(gameObject, childHandler, recursive);
	}
	
	private static void DoIterate (GameObject gameObject, ChildHandler childHandler, bool recursive) {
		int count    = 0;
		Transform child = null;
		
		// The walk is depth-first pre-order: each child goes to the handler before its own
		// children, and the root itself never does.
		for(count   = 0; count<gameObject.transform.GetChildCount(); ++count) {
			child = gameObject.transform.GetChild(count);
			childHandler.Invoke(child.gameObject);
			
			if (recursive) {
				DoIterate(child.gameObject, childHandler, true);
			}
		}
	}
	
	public static Transform FindChildByName(Transform rootObj, string findname)
	{
		// The root is tested first, so a root named findname returns itself; otherwise the first
		// depth-first match wins, or null if there is none.
		if(rootObj.name == findname)
		{
			return rootObj.transform;
		}
		
		Transform calledChild;
		foreach(Transform child in rootObj)
		{
			calledChild = FindChildByName(child, findname);
			if(calledChild != null)
			{
				return calledChild;
			}
		}
		
		return null;
	}


}
