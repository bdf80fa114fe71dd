/*
 * Reads texture definitions from the comma-separated text resource TextureDefine into a dictionary
 * keyed by ID. Initialize must run before Find, since it creates the dictionary that LoadData
 * fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

//==============================================================================
//==============================================================================
public class TEXTURE_DATA
{
	public uint		m_ID;
	public string	m_Name;
	public string	m_Folder;
	public string[]	m_TextureName;

	public TEXTURE_DATA()
	{
		// The array is sized by eTM_MAX so that slots are indexed by (int)TEXTURE_MESH.
		m_TextureName = new string[(int)TEXTURE_MESH.eTM_MAX];
	}

	~TEXTURE_DATA()
	{
		m_TextureName = null;
	}
}

//==============================================================================
//==============================================================================
public class TextureData
{
	private Dictionary<uint, TEXTURE_DATA> m_TDataDictionary;

	public TextureData()
	{

	}
	
	~TextureData()
	{

	}

	/// <summary>
	/// 초기화
	/// </summary>
	/// <returns></returns>
	public bool Initialize()
	{
		m_TDataDictionary = new Dictionary<uint, TEXTURE_DATA>();
		bool rv = LoadData();
		return rv;
	}
	
	/// <summary>
	/// 데이터 로드
	/// </summary>
	/// <returns></returns>
	public bool LoadData()
	{	
		TextAsset xmlText = Resources.Load("TextureDefine") as TextAsset;
		// If the resource is missing, Initialize returns false and the dictionary stays empty.
		if (xmlText == null)
			return false;
		MemoryStream xmlStream = new MemoryStream(xmlText.bytes);
		
		StreamReader streamReader = new StreamReader (xmlStream,Encoding.UTF8);
		string line = null;
		
		while(!streamReader.EndOfStream)
		{
			line = streamReader.ReadLine();
			// Lines are split on the ',' character with no quoting, so no field can contain a
			// comma.
			string[] lineFile = line.Split(","[0]);

			int num = 0;
			TEXTURE_DATA tData = new TEXTURE_DATA();
			// Each line needs an unsigned numeric ID, a name, a folder, then one name per mesh
			// from eTM_START up to eTM_MAX. If those bounds were 0 and 2, a line would need five
			// fields. A short or blank line throws.
			tData.m_ID		= UInt32.Parse(lineFile[num++]);
			tData.m_Name	= lineFile[num++];
			tData.m_Folder	= lineFile[num++];

			for(TEXTURE_MESH i=TEXTURE_MESH.eTM_START; i<TEXTURE_MESH.eTM_MAX; ++i)
			{
				tData.m_TextureName[(int)i] = lineFile[num++];
			}
			// A duplicate ID makes Add throw, which ends the load.
			m_TDataDictionary.Add(tData.m_ID, tData);
		}
		streamReader = null;
		xmlStream = null;
		return true;
	}

	//==============================================================================
	/// <summary>
	/// 데이터 리턴
	/// </summary>
	/// <returns></returns>
	public bool Find(uint ID, out TEXTURE_DATA tData)
	{
		// On a miss, TryGetValue sets tData to null.
		if(m_TDataDictionary.TryGetValue(ID, out tData) == true)
		{
			return true;
		}
		
		return false;
	}
}
