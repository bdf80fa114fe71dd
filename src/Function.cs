/*
 * Resizes a texture by bilinearly sampling the source once for each pixel of the new texture;
 * Start and Update do nothing.
 */
using UnityEngine;



public class Function : MonoBehaviour
{
	// Use this for initialization	
	void Start ()
	{
								
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	Texture2D ScaleTexture(Texture2D source,int targetWidth,int targetHeight) {
	    Texture2D result=new Texture2D(targetWidth,targetHeight,source.format,true);
	    Color[] rpixels=result.GetPixels(0);
	    // Both factors reduce to 1/targetWidth (and 1/targetHeight), so pixel px samples u = (px %
	    // targetWidth) / targetWidth; with targetWidth 4, px 6 is column 2, giving u 0.5 on row 1.
	    float incX=(1.0f / (float)source.width)*((float)source.width / targetWidth);
	    float incY=(1.0f / (float)source.height)*((float)source.height / targetHeight);
	    for(int px=0; px <rpixels.Length; px++) {
	        rpixels[px] = source.GetPixelBilinear(incX*((float)px%targetWidth),
	                                              incY*Mathf.Floor(px/targetWidth));
	    }
	    result.SetPixels(rpixels,0);
	    result.Apply();
		return result;
	}
}
