/*
 * Flipbook-animates the main texture as an m_TileX by m_TileY sheet at m_FPS frames per second,
 * timed from level load. Start scales the texture to one tile, keeping the existing horizontal
 * scale for single-column sheets. Update, only while the renderer is visible, moves the offset
 * when the frame index changes, taking the single-column path when m_TileX is 1.
 */
using UnityEngine;

public class TileUVAnimator : MonoBehaviour
{
	Renderer m_Renderer;
	
	public int m_TileX = 1;
	public int m_TileY = 1;
	public int m_FPS = 1;
	
	Vector2 m_TextureScale = Vector2.zero;
	Vector2 m_OldTextureScale = Vector2.zero;
	/// <summary>
	/// The index is never negative, so -1 makes the first update apply an offset, and later updates
	/// skip material writes while the index is unchanged.
	/// </summary>
	int m_LatsIndex = -1;
	
	void Start ()
	{
		m_TextureScale = new Vector2(1.0f/ m_TileX, 1.0f/m_TileY);
		
		m_Renderer = renderer;
		
		if (m_Renderer == null)
		{
			enabled = false;
			return;
		}
		
		m_OldTextureScale = m_Renderer.material.GetTextureScale("_MainTex");
		
		
		if (m_TileX == 1)
			m_TextureScale.x = m_OldTextureScale.x;
		
		m_Renderer.material.SetTextureScale("_MainTex", m_TextureScale);
	}
	
	void UpdateTileLine()
	{
		
		// The frame wraps over all tiles: 2.6 s at 5 FPS gives 13, and with 1x4 tiles, 13 % 4 = 1.
		int Index = (int)(Time.timeSinceLevelLoad * m_FPS) % (m_TileX * m_TileY);
        if (Index != m_LatsIndex)
		{
			
			// Each index steps down one row height of 1/m_TileY.
			float UCenter = (float)Index / (float)m_TileY;
			
			Vector2 size = new Vector2(1.0f, 1.0f -UCenter);
		    m_Renderer.material.SetTextureOffset ("_MainTex", size);
		 
            m_LatsIndex = Index;
		}
	}

	void UpdateTile ()
	{
		int Index = (int)(Time.timeSinceLevelLoad * m_FPS) % (m_TileX * m_TileY);
        if (Index != m_LatsIndex)
		{
			// Tiles are row-major: with 3 columns, index 5 is column 2, row 1, and rows count
			// downward from the top.
			int ByTileXIndex = Index % m_TileX;
			int ByTileYIndex = Index / m_TileX;
			
			Vector2 size = new Vector2(ByTileXIndex*m_TextureScale.x, 1.0f - (m_TextureScale.y * ByTileYIndex));
		    m_Renderer.material.SetTextureOffset ("_MainTex", size);
		 
            m_LatsIndex = Index;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (renderer.isVisible)
		{
			if (m_TileX == 1)
			{
				UpdateTileLine();
			}
			else
			{
				UpdateTile();
			}
		}
	}
}
