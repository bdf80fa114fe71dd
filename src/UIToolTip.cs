using UnityEngine;

// add this script to a EZGUI Anim or UIButton. Set your parameters.
public class UIToolTip : MonoBehaviour
{
	#region script members
	public float coolTime;			// cool down timer before tooltip shows
	public string text;				// tip string
	public Color textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);	// specifies text color
	public float windowWidth;		
	public float windowHeight;
	#endregion
	
	#region local members
	private bool bShowTooltip = false;	// display the tooltip when true
	private float coolTimeElapsed = 0.0f;
	private float alphaValue = 0.0f;
	#endregion
	
	/// <summary>
	/// hook into the pointer hover events here and set flags for OnGUI
	/// </summary>
	void TooltipDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE)
		{
			bShowTooltip = true;
		}
		else if (ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF)
		{
			bShowTooltip = false;
			coolTimeElapsed = 0.0f;
			alphaValue = 0.0f;
		}
	}

	/// <summary>
	/// Set the delegate for this script
	/// </summary>
    void Start()
    {
		// Start requires an AutoSpriteControlBase on the same object; without one, this call
		// throws.
		AutoSpriteControlBase button = GetComponent<AutoSpriteControlBase>();
		// add tooltipDelegate to the pointer event
		button.SetInputDelegate(TooltipDelegate); 
    }
	
	void OnGUI()
	{
		// draw tip
		if (bShowTooltip) 
		{
			// Hover time builds only while the pointer stays over the control; MOVE_OFF resets it,
			// so every new hover waits the full coolTime again.
			coolTimeElapsed += Time.deltaTime;
			if (coolTimeElapsed < coolTime)
			{
				return;
			}
			
			// Fades in over about 0.2 seconds (5 per second), clamped at fully opaque.
			alphaValue += Time.deltaTime * 5.0f;
			if (alphaValue > 1.0f)
			{
				alphaValue = 1.0f;
			}
			
			// Only the alpha changes here; the background keeps its current RGB.
			GUI.backgroundColor = new Color(GUI.backgroundColor.r, GUI.backgroundColor.g, GUI.backgroundColor.b, alphaValue);
			GUI.contentColor = new Color(textColor.r, textColor.g, textColor.b, alphaValue);

			// source screen space has 0,0 in lower left corner
			if (Input.mousePosition.x + windowWidth > Screen.width)
			{
				// GUI rects grow downward, so near the top edge the tip is drawn below the pointer
				// instead of above it.
				if (Input.mousePosition.y + windowHeight > Screen.height)
				{
					GUI.Label(new Rect(Input.mousePosition.x - windowWidth, Screen.height - Input.mousePosition.y, windowWidth, windowHeight), this.text, "button");
				}
				else
				{
					GUI.Label(new Rect(Input.mousePosition.x - windowWidth, Screen.height - Input.mousePosition.y - windowHeight, windowWidth, windowHeight), this.text, "button");
				}
			}
			else
			{
				if (Input.mousePosition.y + windowHeight > Screen.height)
				{
					GUI.Label(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, windowWidth, windowHeight), this.text, "button");
				}
				else
				{
					GUI.Label(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y - windowHeight, windowWidth, windowHeight), this.text, "button");
				}
			}
		}
	}
}
