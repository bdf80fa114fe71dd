public enum eUI_TYPE
{
	eUT_NONE						= 0,
	/// <summary>
	/// Kinds follow on from eUT_NONE at 0, so Texture is 1 and PackingSprite is 11.
	/// </summary>
	eUT_GUITEXTURE					,	// Texture
	eUT_UIBUTTON					,	// Button
	eUT_UISLIDER					,	// Slider
	eUT_UITEXT						,	// Text
	eUT_UITEXTFILED					,	// Input
	eUT_UITOGGLE					,	// Toggle
	eUT_UIPROGRESS					,	// Progress
	eUT_UIRADIO						,	// Radio button
	eUT_UISCROLLLIST				,	// Scrollbox
	eUT_UILISTCONT					,	// Listbox
	eUT_UIPACKSPRITE				,	// PackingSprite
};
