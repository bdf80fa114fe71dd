/*
 * Saves and restores the screen layout of UI components. SaveUIInfo opens a text file in the
 * writer field and has ChildCallBack write one comma-separated line per matching component on the
 * children of a given object: its name, a numeric type, then screen coordinates and, for some
 * types, a size. LoadUIInfo reads such a resource for the loaded level, and LoadUIInfoInObject
 * reads a named resource for children of one root object. Both scale the coordinates by the screen
 * size against 800 by 480, convert them back to world positions and sizes through each component's
 * render camera, and assign them. All three switch the thread culture to invariant while they
 * work, so numbers are written and parsed with a dot as the decimal mark.
 */
using UnityEngine;
using System.IO;
using System.Globalization;
using System.Threading;


/// <summary>
/// The only state an instance holds is the writer used during a save, so one instance can serve any
/// number of loads.
/// </summary>
public class UIAdjustTool
{
	/// <summary>
	/// SaveUIInfo opens this before the child walk and closes it afterwards. ChildCallBack writes
	/// through it, so ChildCallBack must only run inside SaveUIInfo; anywhere else the writer is
	/// null or already closed.
	/// </summary>
	StreamWriter writer;

	public UIAdjustTool()
	{
	}

	/// <summary>
	/// The finalizer does nothing, so it never closes the writer; SaveUIInfo closes the writer
	/// itself.
	/// </summary>
	~UIAdjustTool()
	{
	}


	/// <summary>
	/// Runs once per child during SaveUIInfo. Each component type is tested on its own, not in an
	/// if-else chain, so an object that carries both a UIButton and a SpriteText writes two lines
	/// with the same name, and on load each line is applied to its own component. An object with
	/// none of these components writes nothing.
	/// </summary>
	void ChildCallBack( GameObject child )
	{
		GUITexture guiTexSprite = child.GetComponent< GUITexture >();
		// GUITexture records store pixelInset unchanged in six fields: name, type, x, y, width,
		// height. The loaders read these same six fields for this type.
		if( guiTexSprite != null )
		{
			Debug.LogWarning( "GUI Texture Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			// The type is written as its integer value, and the loaders cast it back after
			// int.Parse. Reordering the members of eUI_TYPE would therefore make existing files
			// load as the wrong types.
			writer.Write( ( ( int )eUI_TYPE.eUT_GUITEXTURE ).ToString() );
			writer.Write( ", " );
			writer.Write( guiTexSprite.pixelInset.x.ToString() );
			writer.Write( ", " );
			writer.Write( guiTexSprite.pixelInset.y.ToString() );
			writer.Write( ", " );
			writer.Write( guiTexSprite.pixelInset.width.ToString() );
			writer.Write( ", " );
			writer.WriteLine( guiTexSprite.pixelInset.height.ToString() );
		}
		
		UIButton uibutton = child.GetComponent< UIButton >();
		if( uibutton != null )
		{
			Debug.LogWarning( "UI Button Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UIBUTTON ).ToString() );
			writer.Write( ", " );

			// The first corner is the transform position projected to the screen. Its z is
			// replaced by the world z, so field four holds a world depth. The loaders use that
			// value both as the screen depth for ScreenToWorldPoint and as the restored world z.
			Vector3 sltPos = uibutton.transform.position;
			Vector3 scrPos1 = uibutton.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			// The second corner is the position offset by width and height in world units, then
			// projected. Example: position (0,0) with width 2 and height 1 gives the screen point
			// of world (2,1). The loaders reverse this by taking the world difference between the
			// two converted corners.
			sltPos.x += uibutton.width;
			sltPos.y += uibutton.height;
			Vector3 scrPos2 = uibutton.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			// Only a button with a spriteText gets a seventh value, the text's characterSize. The
			// loaders treat it as optional and read it only when the line has more than seven
			// fields.
			if( uibutton.spriteText != null )
			{
				writer.Write( scrPos2.y.ToString() );
				writer.Write( ", " );
				writer.WriteLine( uibutton.spriteText.characterSize.ToString() );
			}
			else
				writer.WriteLine( scrPos2.y.ToString() );
		}
		// Sliders, text fields, toggles, progress bars, radio buttons and packed sprites use the
		// button's seven-field layout: name, type, x1, y1, z, x2, y2. None of them adds a text
		// size.
		UISlider uislider = child.GetComponent<UISlider>();
		if( uislider != null )
		{
			Debug.LogWarning( "UI Button Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UISLIDER ).ToString() );
			writer.Write( ", " );
			
			Vector3 sltPos = uislider.transform.position;
			Vector3 scrPos1 = uislider.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uislider.width;
			sltPos.y += uislider.height;
			Vector3 scrPos2 = uislider.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );

		}
		SpriteText spriteText = child.GetComponent< SpriteText >();
		// Text records skip any object named exactly control_text. A text record has six fields:
		// name, type, screen x, screen y, world z and characterSize. It has no second corner
		// because no size is stored.
		if( spriteText != null
			&& child.name != "control_text" 
			)
		{
			Debug.LogWarning( "UI Text Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UITEXT ).ToString() );
			writer.Write( ", " );
			Vector3 sltPos = spriteText.transform.position;
			Vector3 scrPos = spriteText.renderCamera.WorldToScreenPoint( sltPos );
			scrPos.z = sltPos.z;
			writer.Write( scrPos.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos.z.ToString() );
			writer.Write( ", " );
			writer.WriteLine( spriteText.characterSize.ToString() );
		}
		UITextField uiTextField = child.GetComponent< UITextField >();
		if( uiTextField != null )
		{
			Debug.LogWarning( "UITextField Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UITEXTFILED ).ToString() );
			writer.Write( ", " );
			
			Vector3 sltPos = uiTextField.transform.position;
			Vector3 scrPos1 = uiTextField.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uiTextField.width;
			sltPos.y += uiTextField.height;
			Vector3 scrPos2 = uiTextField.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}

		UIStateToggleBtn uiToggleBtn = child.GetComponent< UIStateToggleBtn >();
		if( uiToggleBtn != null )
		{
			Debug.LogWarning( "UI Toggle Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UITOGGLE ).ToString() );
			writer.Write( ", " );
			Vector3 sltPos = uiToggleBtn.transform.position;
			Vector3 scrPos1 = uiToggleBtn.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uiToggleBtn.width;
			sltPos.y += uiToggleBtn.height;
			Vector3 scrPos2 = uiToggleBtn.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}
		UIProgressBar uiProgress = child.GetComponent<UIProgressBar>();
		if( uiProgress != null )
		{
			Debug.LogWarning( "UI ProgressBar Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UIPROGRESS ).ToString() );
			writer.Write( ", " );
			Vector3 sltPos = uiProgress.transform.position;
			Vector3 scrPos1 = uiProgress.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uiProgress.width;
			sltPos.y += uiProgress.height;
			Vector3 scrPos2 = uiProgress.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}
		UIRadioBtn uiRadio = child.GetComponent<UIRadioBtn>();
		if( uiRadio != null )
		{
			Debug.LogWarning( "UI ProgressBar Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UIRADIO ).ToString() );
			writer.Write( ", " );
			Vector3 sltPos = uiRadio.transform.position;
			Vector3 scrPos1 = uiRadio.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uiRadio.width;
			sltPos.y += uiRadio.height;
			Vector3 scrPos2 = uiRadio.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}
		UIScrollList uiscroll = child.GetComponent<UIScrollList>();
		// For scroll lists, the second corner is offset by viewableArea instead of width and
		// height. Loading writes the converted size back into viewableArea to match.
		if( uiscroll != null )
		{
			Debug.LogWarning( "UI ProgressBar Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UISCROLLLIST ).ToString() );
			writer.Write( ", " );
			Vector3 sltPos = uiscroll.transform.position;
			Vector3 scrPos1 = uiscroll.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += uiscroll.viewableArea.x;
			sltPos.y += uiscroll.viewableArea.y;
			Vector3 scrPos2 = uiscroll.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}
		PackedSprite packSprite = child.GetComponent<PackedSprite>();
		if( packSprite != null )
		{
			Debug.LogWarning( "UI ProgressBar Name : " + child.name );
			writer.Write( child.name );
			writer.Write( ", " );
			writer.Write( ( ( int )eUI_TYPE.eUT_UIPACKSPRITE ).ToString() );
			writer.Write( ", " );

			Vector3 sltPos = packSprite.transform.position;
			Vector3 scrPos1 = packSprite.renderCamera.WorldToScreenPoint( sltPos );
			scrPos1.z = sltPos.z;
			sltPos.x += packSprite.width;
			sltPos.y += packSprite.height;
			Vector3 scrPos2 = packSprite.renderCamera.WorldToScreenPoint( sltPos );
			
			writer.Write( scrPos1.x.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.y.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos1.z.ToString() );
			writer.Write( ", " );
			writer.Write( scrPos2.x.ToString() );
			writer.Write( ", " );
			writer.WriteLine( scrPos2.y.ToString() );
		}
	}

	/// <summary>
	/// Applies the layout saved for the currently loaded level. The resource name is the level name
	/// plus _UIInfo, which is the file SaveUIInfo writes under Assets/Resources without its .txt
	/// extension. The resource must exist: if it is missing, uiInfoAsset is null and reading its
	/// bytes throws. Objects are found scene-wide by their saved name with GameObject.Find, so when
	/// several objects share a name only one of them is laid out.
	/// </summary>
	public void LoadUIInfo()
	{
		string loadLevelName = Application.loadedLevelName;
		loadLevelName += "_UIInfo";
		TextAsset uiInfoAsset = Resources.Load( loadLevelName ) as TextAsset;
		// The whole resource is read from its bytes in memory; no file is opened here.
		MemoryStream fs = new MemoryStream( uiInfoAsset.bytes );
		StreamReader reader = new StreamReader( fs );
		// The previous culture is kept so it can be restored after the loop. Invariant culture
		// makes float.Parse expect a dot as the decimal mark, as SaveUIInfo wrote it; under a
		// culture with a comma decimal mark the saved numbers would misparse.
		CultureInfo prevCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

		string strLine = reader.ReadLine();
		// Each line is one record. The loop ends at the end of the stream, where ReadLine returns
		// null.
		while( strLine != null )
		{
			// Splitting on the comma alone leaves the space written after each comma at the front
			// of every field from index 1 on. int.Parse and float.Parse accept leading white space
			// by default, so this is harmless. A name that itself contained a comma would shift
			// every later field.
			string[] pInfos = strLine.Split( ",".ToCharArray()[0] );
			// A failed lookup is logged and the line is skipped; parsing continues with the next
			// line.
			if( GameObject.Find( pInfos[0] ) == null )
			{
				Debug.LogError( " LoadUIInfo Error!!" );
				strLine = reader.ReadLine();
				continue;
			}
			// Any integer parses here. A value that matches no case reaches the default branch and
			// is only logged.
			eUI_TYPE eUIType = ( eUI_TYPE ) int.Parse( pInfos[1] );
			switch( eUIType )
			{
			// screen_width, screen_height, leftTopX, leftTopY, width and height are declared in
			// this first case. All switch sections share one scope, so later cases reuse these
			// names but must assign them again before using them.
			case eUI_TYPE.eUT_GUITEXTURE:
				// Each factor is the screen size divided by 800 or by 480. Example: on a 1600 by
				// 960 screen both factors are 2.0, so a saved x of 100 becomes 200. On an 800 by
				// 480 screen both factors are 1 and the saved values are used as they are.
				float screen_width = Screen.width/ 800.0f;
				float screen_height = Screen.height/ 480.0f;

				float leftTopX = float.Parse( pInfos[2] ) * screen_width;
				float leftTopY = float.Parse( pInfos[3] ) * screen_height;
				float width = float.Parse( pInfos[4] ) * screen_width;
				float height = float.Parse( pInfos[5] ) * screen_height;

				
				// GUITexture insets are set in screen pixels directly, with no camera conversion
				// and no Start call.
				GUITexture configGUIButtonTex = GameObject.Find( pInfos[0] ).GetComponent< GUITexture >();
				if( configGUIButtonTex != null )
				{			
					Rect guiTexSprite = new Rect();

					guiTexSprite.x = leftTopX;
					guiTexSprite.y = leftTopY;
					guiTexSprite.width = width;
					guiTexSprite.height = height;

					configGUIButtonTex.pixelInset = guiTexSprite;
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found GUITexture Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIBUTTON:
				{
					screen_width = Screen.width/ 800.0f;
					screen_height = Screen.height/ 480.0f;
					// Unlike the other cases, the button case checks the found object again before
					// GetComponent and logs a separate error if it is missing.
					GameObject obj = GameObject.Find( pInfos[0] );
					if( obj )
					{
						UIButton uibutton = GameObject.Find( pInfos[0] ).GetComponent< UIButton >();
						if( uibutton != null )
						{
							// Start is called when Started is false, so the component's own setup
							// has run before the position and size below are written.
							if( !uibutton.Started )
							{
								uibutton.Start();
							}
							leftTopX = float.Parse( pInfos[2] ) * screen_width;
							leftTopY = float.Parse( pInfos[3] ) * screen_height;						
							float screenZ = float.Parse( pInfos[4] );

							float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
							float rightBottomY = float.Parse( pInfos[6] ) * screen_height;


							// The saved screen point is converted with the component's own render
							// camera at the saved depth. z is then forced to the saved value so
							// the object sits at exactly that world depth.
							Vector3 worldPosition = uibutton.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
							worldPosition.z = screenZ;

							uibutton.transform.position = worldPosition;

							// Width and height are the world-space differences between the two
							// converted corners. Example: corners at world (1,2) and (3,5) give
							// width 2 and height 3. The transform is set first and the size
							// afterwards, both from the same worldPosition.
							Vector3 rightBottomPosition = uibutton.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
							uibutton.width = rightBottomPosition.x - worldPosition.x;
							uibutton.height = rightBottomPosition.y - worldPosition.y;
							if( uibutton.spriteText != null )
							{
								// Text size scales by the smaller of the two factors. Example: a
								// 1280 by 720 screen gives factors 1.6 and 1.5, so ps is 1.5; the
								// default of 44 becomes 66, and a saved 30 becomes 45.
								float ps = ( screen_width > screen_height ) ? screen_height : screen_width;
								float vp0 = 44.0f * ps;
								if( pInfos.Length > 7 )
								{
									vp0 = float.Parse( pInfos[7] ) * ps;
								}
								// Only with an upper-left anchor is the label moved to the
								// button's centre: half the width right and half the height down
								// from the corner, keeping the label's own z. Example: corner
								// (10,20), width 4 and height 2 put the label at (12,19).
								if( uibutton.Anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
								{
									Vector3 pos = uibutton.spriteText.transform.position;
									Vector3 newPos = new Vector3(worldPosition.x + uibutton.width * 0.5f, worldPosition.y - uibutton.height * 0.5f, pos.z );
									uibutton.spriteText.transform.position = newPos;
								}
								// A size of zero or less leaves characterSize and scale as they
								// were, but the label is still refreshed below. The x scale is the
								// ratio of the two factors, 1.6 / 1.5 ≈ 1.067 in the 1280 by 720
								// example, and it is 1 whenever the factors are equal.
								if( vp0 > 0 )
								{
									uibutton.spriteText.characterSize = vp0;
									uibutton.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
								}

								uibutton.spriteText.UpdateCamera();
							}
							// UpdateCamera is called on the label first and then on the button,
							// after all position, size and text values have been set.
							uibutton.UpdateCamera();

						}
						else
						{
							Debug.LogError( pInfos[0] + "Can not Found UIButton Componenet!!" );
						}
					}
					else
					{
						Debug.LogError( pInfos[0] + "Can not Found GameObject!!" );
					}
				}
				break;
			case eUI_TYPE.eUT_UISLIDER:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				
				// This case and the ones after it call GetComponent on GameObject.Find without the
				// button case's extra check; the loop has already skipped names that were not
				// found.
				UISlider uislider = GameObject.Find( pInfos[0] ).GetComponent< UISlider >();
				if( uislider != null )
				{
					if( !uislider.Started )
					{
						uislider.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float z = float.Parse( pInfos[4] );

					Vector3 worldPosition = uislider.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, z ) );
					worldPosition.z = z;
					
					uislider.transform.position = worldPosition;

					// When the z component of the slider's rotation quaternion is non-zero, the
					// two factors are swapped: the x factor becomes Screen.height / 480 and the y
					// factor Screen.width / 800. The transform keeps the position computed above
					// with the unswapped factors. The recomputed worldPosition serves only as the
					// origin for the width and height. Example: a 1600 by 720 screen gives factors
					// 2.0 and 1.5, which are swapped to 1.5 and 2.0.
					if( uislider.transform.localRotation.z != 0.0f )
					{
						screen_height = Screen.width/ 800.0f;
						screen_width = Screen.height/ 480.0f;
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					worldPosition = uislider.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, z ) );
					worldPosition.z = z;

					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					Vector3 rightBottomPosition = uislider.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, z ) );
					uislider.width = rightBottomPosition.x - worldPosition.x;
					uislider.height = rightBottomPosition.y - worldPosition.y;
					uislider.UpdateCamera();
					
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UISlider Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITEXT:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				
				SpriteText spriteText = GameObject.Find( pInfos[0] ).GetComponent< SpriteText >();
				if( spriteText != null )
				{
					if( !spriteText.Started )
					{
						spriteText.Start();
					}

					// Text records give x, y, z and characterSize. The size scales by the smaller
					// factor, as for button labels. No default applies, because field five is
					// required.
					float vx = float.Parse( pInfos[2] ) * screen_width;
					float vy = float.Parse( pInfos[3] ) * screen_height;						
					float z = float.Parse( pInfos[4] );
					float ps = ( screen_width > screen_height ) ? screen_height : screen_width;

					float vp0 = float.Parse( pInfos[5] ) * ps;

					Vector3 worldPosition = spriteText.renderCamera.ScreenToWorldPoint( new Vector3( vx, vy, z ) );
					worldPosition.z = z;
					spriteText.transform.position = worldPosition;

					// The x scale is the ratio of the factors. It stretches text sideways when the
					// screen's aspect differs from 800 by 480 and stays 1 when the aspect matches.
					spriteText.transform.localScale= new Vector3(screen_width / screen_height,1.0f,1.0f);
					spriteText.characterSize = vp0;
					spriteText.UpdateCamera();
						
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIText Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITEXTFILED:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				
				UITextField uiTextField = GameObject.Find( pInfos[0] ).GetComponent< UITextField >();
				if( uiTextField != null )
				{
					if( !uiTextField.Started )
					{
						uiTextField.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );

					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;

					Vector3 worldPosition = uiTextField.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiTextField.transform.position = worldPosition;

					Vector3 rightBottomPosition = uiTextField.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					uiTextField.width = rightBottomPosition.x - worldPosition.x;
					uiTextField.height = rightBottomPosition.y - worldPosition.y;

					// Text-field labels are always centred on the control, whatever its anchor,
					// and their character size is never changed here.
					if( uiTextField.spriteText != null )
					{
						Vector3 pos = uiTextField.spriteText.transform.position;
						Vector3 newPos = new Vector3( worldPosition.x + uiTextField.width * 0.5f, worldPosition.y - uiTextField.height * 0.5f, pos.z );
						uiTextField.spriteText.transform.position = newPos;

						uiTextField.spriteText.UpdateCamera();
					}
				
					uiTextField.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UITextField Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITOGGLE:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				
				UIStateToggleBtn stateToggle = GameObject.Find( pInfos[0] ).GetComponent< UIStateToggleBtn >();
				if( stateToggle != null )
				{

					if( !stateToggle.Started )
					{
						stateToggle.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );

					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					Vector3 worldPosition = stateToggle.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					stateToggle.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = stateToggle.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					stateToggle.width = rightBottomPosition.x - worldPosition.x;
					stateToggle.height = rightBottomPosition.y - worldPosition.y;

					if( stateToggle.spriteText != null )
					{
						// As for buttons, the label is centred only with an upper-left anchor.
						// Here, though, the centring comes before the size is computed, not after.
						if( stateToggle.Anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
						{
							Vector3 pos = stateToggle.spriteText.transform.position;
							Vector3 newPos = new Vector3(worldPosition.x + stateToggle.width * 0.5f, worldPosition.y - stateToggle.height * 0.5f, pos.z );
							stateToggle.spriteText.transform.position = newPos;
						}
 						float ps = ( screen_width > screen_height ) ? screen_height : screen_width;
						float vp0 = 44.0f * ps;
						if( pInfos.Length > 7 )
						{
							vp0 = float.Parse( pInfos[7] ) * ps;
						}
						if( vp0 > 0 )
						{
							stateToggle.spriteText.characterSize = vp0;
							stateToggle.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
						}
						stateToggle.spriteText.UpdateCamera();
					}
					stateToggle.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIStateToggleBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIPROGRESS:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				
				UIProgressBar progressBar = GameObject.Find( pInfos[0] ).GetComponent< UIProgressBar >();
				if( progressBar != null )
				{
					if( !progressBar.Started )
					{
						progressBar.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );

					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;


					Vector3 worldPosition = progressBar.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					progressBar.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = progressBar.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					progressBar.width = rightBottomPosition.x - worldPosition.x;
					progressBar.height = rightBottomPosition.y - worldPosition.y;

					if( progressBar.spriteText != null )
					{
						Vector3 pos = progressBar.spriteText.transform.position;
						// Progress-bar labels are always centred, like text-field labels, with no
						// anchor check and no change of character size.
						Vector3 newPos = new Vector3(worldPosition.x + progressBar.width * 0.5f, worldPosition.y - progressBar.height * 0.5f, pos.z );
						progressBar.spriteText.transform.position = newPos;
					
						progressBar.spriteText.UpdateCamera();
					}

					progressBar.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIProgressBar Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIRADIO:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				UIRadioBtn uiradio = GameObject.Find( pInfos[0] ).GetComponent< UIRadioBtn >();
				if( uiradio != null )
				{
					if( !uiradio.Started )
					{
						uiradio.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = uiradio.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiradio.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = uiradio.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					uiradio.width = rightBottomPosition.x - worldPosition.x;
					uiradio.height = rightBottomPosition.y - worldPosition.y;

					if( uiradio.spriteText != null )
					{
						if( uiradio.Anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
						{
							Vector3 pos = uiradio.spriteText.transform.position;
							Vector3 newPos = new Vector3(worldPosition.x + uiradio.width * 0.5f, worldPosition.y - uiradio.height * 0.5f, pos.z );
							uiradio.spriteText.transform.position = newPos;
						}
 						float ps = ( screen_width > screen_height ) ? screen_height : screen_width;
						// Without a field seven, radio buttons default to 62 times ps, where
						// buttons and toggles use 44. On a 1280 by 720 screen that gives 93.
						float vp0 = 62.0f * ps;
						if( pInfos.Length > 7 )
						{
							vp0 = float.Parse( pInfos[7] ) * ps;
						}
						if( vp0 > 0 )
						{
							uiradio.spriteText.characterSize = vp0;
							uiradio.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
						}
						uiradio.spriteText.UpdateCamera();
					}
					uiradio.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIRadioBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UISCROLLLIST:
				screen_width = Screen.width/ 800.0f;
				screen_height = Screen.height/ 480.0f;
				UIScrollList uiscroll= GameObject.Find( pInfos[0] ).GetComponent< UIScrollList >();
				if( uiscroll != null )
				{
					if( !uiscroll.Started )
					{
						uiscroll.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = uiscroll.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiscroll.transform.position = worldPosition;

					Vector3 rightBottomPosition = uiscroll.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					// Scroll lists get no width or height. The converted size goes into
					// viewableArea, matching the offset ChildCallBack used for the second corner.
					uiscroll.viewableArea.x = rightBottomPosition.x - worldPosition.x;
					uiscroll.viewableArea.y = rightBottomPosition.y - worldPosition.y;
					uiscroll.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIRadioBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIPACKSPRITE:
				{
					screen_width = Screen.width/ 800.0f;
					screen_height = Screen.height/ 480.0f;
					PackedSprite packSprite = GameObject.Find( pInfos[0] ).GetComponent< PackedSprite >();
					if( packSprite != null )
					{
						if( !packSprite.Started )
						{
							packSprite.Start();
						}
						leftTopX = float.Parse( pInfos[2] ) * screen_width;
						leftTopY = float.Parse( pInfos[3] ) * screen_height;						
						float screenZ = float.Parse( pInfos[4] );
						
						float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
						float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
						
						
						Vector3 worldPosition = packSprite.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
						worldPosition.z = screenZ;
						
						packSprite.transform.position = worldPosition;
						
						Vector3 rightBottomPosition = packSprite.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
						packSprite.width = rightBottomPosition.x - worldPosition.x;
						packSprite.height = rightBottomPosition.y - worldPosition.y;
					
						packSprite.UpdateCamera();

						// autoResize is turned on only after the new width and height are set and
						// UpdateCamera has run.
						packSprite.autoResize = true;

					}
					else
					{
						Debug.LogError( pInfos[0] + "Can not Found UIText Componenet!!" );
					}
				}
				break;
			default:
				// The whole raw line is logged so the unrecognised type value can be seen.
				Debug.LogError( "Unknown UIType : " + strLine );
				break;
			}
			strLine = reader.ReadLine();
		}
		// The culture is restored only after the last line, which keeps invariant culture in force
		// for every parse in the loop.
		Thread.CurrentThread.CurrentCulture = prevCulture;
		reader.Close();
		fs.Close();
	}

	/// <summary>
	/// Works like LoadUIInfo, but the caller names the resource and each object is found by name
	/// through GameObjectUtil.FindChildByName under rootObj's transform instead of scene-wide. The
	/// screen factors are computed once, before the loop. Text sizes scale by the width factor
	/// alone, not by the smaller factor, and sliders get no rotation swap.
	/// </summary>
	public void LoadUIInfoInObject( string resourceName, GameObject rootObj )
	{
		// Example: a 1280 by 720 screen gives factors 1.6 and 1.5, used for every line of the
		// resource.
		float screen_width = Screen.width/ 800.0f;
		float screen_height = Screen.height/ 480.0f;

		TextAsset uiInfoAsset =  Resources.Load( resourceName ) as TextAsset;
		MemoryStream fs = new MemoryStream( uiInfoAsset.bytes );
		StreamReader reader = new StreamReader( fs );
		CultureInfo prevCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

		string strLine = reader.ReadLine();
		while( strLine != null )
		{
			string[] pInfos = strLine.Split( ",".ToCharArray()[0] );

			// A name that isn't found is logged and its line is skipped. Later lines of the
			// resource are still applied.
			Transform uiChildObj = GameObjectUtil.FindChildByName( rootObj.transform, pInfos[0] );
			if( uiChildObj == null )
			{
				Debug.LogError( " LoadUIInfoInObject Error!!" );
				strLine = reader.ReadLine();
				continue;
			}
			// From here on, every case uses this one object, so none of them searches the scene
			// again.
			GameObject gameObj = uiChildObj.gameObject;
			eUI_TYPE eUIType = ( eUI_TYPE ) int.Parse( pInfos[1] );
			switch( eUIType )
			{
			// This is the same six-field pixelInset record as in LoadUIInfo. leftTopX, leftTopY,
			// width and height are declared here and reused by later cases in the shared switch
			// scope.
			case eUI_TYPE.eUT_GUITEXTURE:
				float leftTopX = float.Parse( pInfos[2] ) * screen_width;
				float leftTopY = float.Parse( pInfos[3] ) * screen_height;
				float width = float.Parse( pInfos[4] ) * screen_width;
				float height = float.Parse( pInfos[5] ) * screen_height;
				
				
				GUITexture configGUIButtonTex = gameObj.GetComponent< GUITexture >();
				if( configGUIButtonTex != null )
				{			
					Rect guiTexSprite = new Rect();
					
					guiTexSprite.x = leftTopX;
					guiTexSprite.y = leftTopY;
					guiTexSprite.width = width;
					guiTexSprite.height = height;
					
					configGUIButtonTex.pixelInset = guiTexSprite;
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found GUITexture Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIBUTTON:
				{
					UIButton uibutton = gameObj.GetComponent< UIButton >();
					if( uibutton != null )
					{
						if( !uibutton.Started )
						{
							uibutton.Start();
						}
						leftTopX = float.Parse( pInfos[2] ) * screen_width;
						leftTopY = float.Parse( pInfos[3] ) * screen_height;						
						float screenZ = float.Parse( pInfos[4] );
						
						float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
						float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
						
						
						Vector3 worldPosition = uibutton.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
						worldPosition.z = screenZ;
						
						uibutton.transform.position = worldPosition;
						
						Vector3 rightBottomPosition = uibutton.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
						uibutton.width = rightBottomPosition.x - worldPosition.x;
						uibutton.height = rightBottomPosition.y - worldPosition.y;
						if( uibutton.spriteText != null )
						{
							// The label size scales by screen_width only. Example: on a 1280 by
							// 720 screen the default 44 becomes 70.4, where LoadUIInfo would give
							// 66.
							float vp0 = 44.0f * screen_width;
							if( pInfos.Length > 7 )
							{
								vp0 = float.Parse( pInfos[7] ) * screen_width;
							}
							// As in LoadUIInfo, only a button with an upper-left anchor moves its
							// label to the centre.
							if( uibutton.Anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
							{
								Vector3 pos = uibutton.spriteText.transform.position;
								Vector3 newPos = new Vector3(worldPosition.x + uibutton.width * 0.5f, worldPosition.y - uibutton.height * 0.5f, pos.z );
								uibutton.spriteText.transform.position = newPos;
							}
							if( vp0 > 0 )
							{
								uibutton.spriteText.characterSize = vp0;
								uibutton.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
							}

							uibutton.spriteText.UpdateCamera();
						}
						uibutton.UpdateCamera();
						
					}
					else
					{
						Debug.LogError( pInfos[0] + "Can not Found UIButton Componenet!!" );
					}
				}
				break;
			case eUI_TYPE.eUT_UISLIDER:
				// Sliders here have no rotation check: both corners always use the unswapped
				// factors.
				UISlider uislider = gameObj.GetComponent< UISlider >();
				if( uislider != null )
				{
					if( !uislider.Started )
					{
						uislider.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float z = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					Vector3 worldPosition = uislider.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, z ) );
					worldPosition.z = z;
					
					uislider.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = uislider.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, z ) );
					uislider.width = rightBottomPosition.x - worldPosition.x;
					uislider.height = rightBottomPosition.y - worldPosition.y;
					uislider.UpdateCamera();
					
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UISlider Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITEXT:
				SpriteText spriteText = gameObj.GetComponent< SpriteText >();
				if( spriteText != null )
				{
					if( !spriteText.Started )
					{
						spriteText.Start();
					}
					float vx = float.Parse( pInfos[2] ) * screen_width;
					float vy = float.Parse( pInfos[3] ) * screen_height;						
					float z = float.Parse( pInfos[4] );
					// Character size uses screen_width alone. A saved 30 on a 1280 by 720 screen
					// gives 48.
					float vp0 = float.Parse( pInfos[5] ) * screen_width;
					
					Vector3 worldPosition = spriteText.renderCamera.ScreenToWorldPoint( new Vector3( vx, vy, z ) );
					worldPosition.z = z;
					spriteText.transform.position = worldPosition;
					
					spriteText.characterSize = vp0;
					spriteText.transform.localScale= new Vector3(screen_width / screen_height,1.0f,1.0f);
					spriteText.UpdateCamera();
					
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIText Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITEXTFILED:
				UITextField uiTextField = gameObj.GetComponent< UITextField >();
				if( uiTextField != null )
				{
					if( !uiTextField.Started )
					{
						uiTextField.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					Vector3 worldPosition = uiTextField.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiTextField.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = uiTextField.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					uiTextField.width = rightBottomPosition.x - worldPosition.x;
					uiTextField.height = rightBottomPosition.y - worldPosition.y;
					
					if( uiTextField.spriteText != null )
					{
						Vector3 pos = uiTextField.spriteText.transform.position;
						Vector3 newPos = new Vector3( worldPosition.x + uiTextField.width * 0.5f, worldPosition.y - uiTextField.height * 0.5f, pos.z );
						uiTextField.spriteText.transform.position = newPos;
						
						uiTextField.spriteText.UpdateCamera();
					}
					uiTextField.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UITextField Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UITOGGLE:
				UIStateToggleBtn stateToggle = gameObj.GetComponent< UIStateToggleBtn >();
				if( stateToggle != null )
				{
					
					if( !stateToggle.Started )
					{
						stateToggle.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					Vector3 worldPosition = stateToggle.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					stateToggle.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = stateToggle.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					stateToggle.width = rightBottomPosition.x - worldPosition.x;
					stateToggle.height = rightBottomPosition.y - worldPosition.y;
					
					if( stateToggle.spriteText != null )
					{
						// Toggle labels here are always centred, without the upper-left anchor
						// check that LoadUIInfo makes.
						Vector3 pos = stateToggle.spriteText.transform.position;
						Vector3 newPos = new Vector3(worldPosition.x + stateToggle.width * 0.5f, worldPosition.y - stateToggle.height * 0.5f, pos.z );
						stateToggle.spriteText.transform.position = newPos;
						float vp0 = 44.0f * screen_width;
						if( pInfos.Length > 7 )
						{
							vp0 = float.Parse( pInfos[7] ) * screen_width;
						}
						if( vp0 > 0 )
						{
							stateToggle.spriteText.characterSize = vp0;
							stateToggle.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
						}
						stateToggle.spriteText.UpdateCamera();
					}
					stateToggle.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIStateToggleBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIPROGRESS:
				UIProgressBar progressBar = gameObj.GetComponent< UIProgressBar >();
				if( progressBar != null )
				{
					if( !progressBar.Started )
					{
						progressBar.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = progressBar.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					progressBar.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = progressBar.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					progressBar.width = rightBottomPosition.x - worldPosition.x;
					progressBar.height = rightBottomPosition.y - worldPosition.y;
					
					if( progressBar.spriteText != null )
					{
						Vector3 pos = progressBar.spriteText.transform.position;
						Vector3 newPos = new Vector3(worldPosition.x + progressBar.width * 0.5f, worldPosition.y - progressBar.height * 0.5f, pos.z );
						progressBar.spriteText.transform.position = newPos;
						
						progressBar.spriteText.UpdateCamera();
					}
					
					progressBar.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIProgressBar Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIRADIO:
				UIRadioBtn uiradio = gameObj.GetComponent< UIRadioBtn >();
				if( uiradio != null )
				{
					if( !uiradio.Started )
					{
						uiradio.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = uiradio.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiradio.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = uiradio.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					uiradio.width = rightBottomPosition.x - worldPosition.x;
					uiradio.height = rightBottomPosition.y - worldPosition.y;
					
					if( uiradio.spriteText != null )
					{
						// Radio-button labels here are likewise always centred, whatever the
						// anchor.
						Vector3 pos = uiradio.spriteText.transform.position;
						Vector3 newPos = new Vector3(worldPosition.x + uiradio.width * 0.5f, worldPosition.y - uiradio.height * 0.5f, pos.z );
						uiradio.spriteText.transform.position = newPos;
						// Without a field seven, the default is 62 times screen_width, which is
						// 99.2 on a 1280 by 720 screen.
						float vp0 = 62.0f * screen_width;
						if( pInfos.Length > 7 )
						{
							vp0 = float.Parse( pInfos[7] ) * screen_width;
						}
						if( vp0 > 0 )
						{
							uiradio.spriteText.characterSize = vp0;
							uiradio.spriteText.transform.localScale = new Vector3( screen_width / screen_height, 1.0f,1.0f );
						}
						uiradio.spriteText.UpdateCamera();
					}
					uiradio.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIRadioBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UISCROLLLIST:
				UIScrollList uiscroll= gameObj.GetComponent< UIScrollList >();
				if( uiscroll != null )
				{
					if( !uiscroll.Started )
					{
						uiscroll.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = uiscroll.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					uiscroll.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = uiscroll.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					// As in LoadUIInfo, the scroll list's size goes into viewableArea, not width
					// and height.
					uiscroll.viewableArea.x = rightBottomPosition.x - worldPosition.x;
					uiscroll.viewableArea.y = rightBottomPosition.y - worldPosition.y;
					uiscroll.UpdateCamera();
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIRadioBtn Componenet!!" );
				}
				break;
			case eUI_TYPE.eUT_UIPACKSPRITE:
				PackedSprite packSprite = gameObj.GetComponent< PackedSprite >();
				if( packSprite != null )
				{
					if( !packSprite.Started )
					{
						packSprite.Start();
					}
					leftTopX = float.Parse( pInfos[2] ) * screen_width;
					leftTopY = float.Parse( pInfos[3] ) * screen_height;						
					float screenZ = float.Parse( pInfos[4] );
					
					float rightBottomX = float.Parse( pInfos[5] ) * screen_width;
					float rightBottomY = float.Parse( pInfos[6] ) * screen_height;
					
					
					Vector3 worldPosition = packSprite.renderCamera.ScreenToWorldPoint( new Vector3( leftTopX, leftTopY, screenZ ) );
					worldPosition.z = screenZ;
					
					packSprite.transform.position = worldPosition;
					
					Vector3 rightBottomPosition = packSprite.renderCamera.ScreenToWorldPoint( new Vector3( rightBottomX, rightBottomY, screenZ ) );
					packSprite.width = rightBottomPosition.x - worldPosition.x;
					packSprite.height = rightBottomPosition.y - worldPosition.y;
					
					packSprite.UpdateCamera();

					// autoResize is turned on last, after the size has been applied and
					// UpdateCamera has run.
					packSprite.autoResize = true;
				}
				else
				{
					Debug.LogError( pInfos[0] + "Can not Found UIText Componenet!!" );
				}
				break;
			default:
				Debug.LogError( "Unknown UIType : " + strLine );
				break;
			}
			strLine = reader.ReadLine();
		}
		Thread.CurrentThread.CurrentCulture = prevCulture;
		reader.Close();
		fs.Close();
	}

	/// <summary>
	/// Writes the layout of go's children to Assets/Resources/&lt;level&gt;_UIInfo.txt, relative to
	/// the working directory, creating or overwriting the file; LoadUIInfo later reads it as a
	/// resource. The values are raw screen coordinates at the current screen size. Loading
	/// multiplies them by Screen.width / 800 and Screen.height / 480, so they come back unchanged
	/// only on an 800 by 480 screen.
	/// </summary>
	public void SaveUIInfo( GameObject go )
	{
		string loadLevelName = Application.loadedLevelName;
		FileInfo t = new FileInfo("./Assets/Resources/" + loadLevelName + "_UIInfo.txt");
		writer = t.CreateText();
		CultureInfo prevCulture = Thread.CurrentThread.CurrentCulture;
		// Float ToString uses the current culture, so invariant culture here keeps a dot as the
		// decimal mark and stops a comma mark from adding extra fields to each record.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

		// ChildCallBack runs for each child that GameObjectUtil.IterateChildren visits under go,
		// and writes zero or more lines for each.
		GameObjectUtil.IterateChildren( go, ChildCallBack, true );
		// The culture is restored before the writer closes. Every value has already been formatted
		// by then, so this order does not change the file.
		Thread.CurrentThread.CurrentCulture = prevCulture;

		writer.Close();	
	}

}
