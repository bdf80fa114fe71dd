/*
 * Turns its own GameObject on or off, with Active(bool) choosing between Show and Hide.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	public void Active( bool bActive )
	{
		if( bActive )
		{
			Show();
		}		
		else
		{
			Hide();
		}		
	}
	
	private void Show( GameObject go )
	{
		go.SetActive( true );
	}
	
	private void Hide( GameObject go )
	{
		go.SetActive( false );
	}	
	
	public void Show()
	{
		this.gameObject.SetActive( true );
	}
	
	public void Hide()
	{
		this.gameObject.SetActive( false );
	}	
		
}
