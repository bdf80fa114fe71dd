/*
 * Lets UI callbacks nudge Unity's global Time.timeScale by 0.01 or set it to 1.25, logging each
 * change and showing any change on an attached SpriteText label.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {

	SpriteText m_Text;
	float m_fTimeScale = 1.0f;
	// Use this for initialization
	void Start () {
		m_fTimeScale = Time.timeScale;
		m_Text = GetComponent<SpriteText>();
	}
	public void IncTimeScale()
	{
		Time.timeScale += 0.01f;
		Debug.LogError(" IncTimeScale TimeScale = " + Time.timeScale);
	}
	public void DecTimeScale()
	{
		Time.timeScale -= 0.01f;
		Debug.LogError(" DecTimeScale TimeScale = " + Time.timeScale);
	}
	public void ResetTimeScale()
	{
		Time.timeScale = 1.25f ;
		Debug.LogError(" ResetTimeScale TimeScale = " + Time.timeScale);
	}
	// Update is called once per frame
	void Update () {
		// The cached value means the label is rewritten only on frames where the scale changed.
		if (m_fTimeScale != Time.timeScale)
		{
			m_fTimeScale = Time.timeScale;
			if (m_Text != null)
			{
				m_Text.Text = m_fTimeScale.ToString() + "TSL";
			}
		}
	}
}
