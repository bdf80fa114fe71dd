using UnityEngine;

public class EZGuiEvent : MonoBehaviour
{
    AutoSpriteControlBase m_Control = null;
    
    public MonoBehaviourExtend scriptWithMethodObject;
    
    
	// Use this for initialization
	void Start ()
	{
		// Requires an AutoSpriteControlBase on this object, and scriptWithMethodObject must be
		// assigned before any input arrives.
		m_Control = GetComponent<AutoSpriteControlBase>();	
		m_Control.AddInputDelegate(CustomEventDelegate);

	}
	
    void CustomEventDelegate(ref POINTER_INFO ptr)
    {
	    // Send the event data to the listening method in our script.
		scriptWithMethodObject.OnUIEvent(gameObject, ptr);
    }
}
