/*
 * Applies a set intensity and color to the scene light named "Light_sajik" each time this
 * component is enabled.
 */
using UnityEngine;

public class CameraLight : MonoBehaviour {
	public Light  m_LightObject=null;
	public float  fLightIntensity = 0.4f;
	public Color  cLightColor = Color.white;

	// Use this for initialization
	void  Start () {
		m_LightObject = GameObject.Find("Light_sajik").GetComponent<Light>();
	}

	/// <summary>
	/// OnEnable runs before Start on first activation, so the light changes only once m_LightObject
	/// is set.
	/// </summary>
	void OnEnable()
	{
		if ( m_LightObject != null ) {
			m_LightObject.intensity = fLightIntensity;
			m_LightObject.color = cLightColor;
		}
	}
}
