#define USE_BUNDLE

using UnityEngine;

using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class BALLDATA
{
	public int			ID;
	
	public string		dataname;
	public int			count;
	public Vector3[]	SPMax;
	public Vector3[]	SPMin;
	
	public float		fInTime;
	public float		fOutTime;
	
	public float		fMinSpeed;
	public float		fMaxSpeed;
	
	public float		fThrowViewThrowRatio;
	public float		fHitViewThrowRatio;
	
	~BALLDATA()
	{
	}
	
	public float GetZeroPosTime( float fRatio )
	{
		return Mathf.Lerp( fOutTime, fInTime, fRatio );
	}
}

public class BallDataReader
{
	[HideInInspector]
	public List<BALLDATA>	m_BallList;	
	
	private int				m_currIndex;
	
	protected int			m_LastID = 1000000;
	
	protected float			m_zoneWidth = 1.0f;
	public float ZoneWidth
	{
		get { return m_zoneWidth; }
		set { m_zoneWidth = value; }
	}

	private int GetID()
	{
		return m_LastID++;
	}
	
	public bool Initialize()
	{
		m_BallList = new List<BALLDATA>();
		
		ZoneWidth = 1.0f;

#if UNITY_EDITOR && !USE_BUNDLE
		return true;
#else
		return LoadDataAndroid();
#endif
	}

	public void InsertData( string name, int count, Vector3[] SPMax, Vector3[] SPMin, float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio, float fHitViewThrowRatio)
	{
		BALLDATA aData = new BALLDATA();
		
		aData.ID			= GetID();
		aData.dataname		= name;
		aData.count			= count;
		aData.SPMax			= new Vector3[count];
		aData.SPMin			= new Vector3[count];
		aData.fInTime		= fInTime;
		aData.fOutTime		= fOutTime;
		aData.fMinSpeed		= fMinSpeed;
		aData.fMaxSpeed		= fMaxSpeed;
		aData.fThrowViewThrowRatio = fThrowViewThrowRatio;
		aData.fHitViewThrowRatio = fHitViewThrowRatio;
		for( int i = 0; i < count; ++i )
		{
			aData.SPMax[i] = SPMax[i];
			aData.SPMin[i] = SPMin[i];
		}
		
		m_BallList.Add( aData );
	}

	public BALLDATA InsertData( string name )
	{
		BALLDATA aData = new BALLDATA();
		
		aData.ID			= GetID();
		aData.dataname		= name;
		
		m_BallList.Add( aData );
		return aData;
	}

	public void DeleteData( string name )
	{
		foreach( BALLDATA aData in m_BallList )
		{
			if( aData.dataname == name )
			{
				m_BallList.Remove( aData );
				m_currIndex = 0;
				return;
			}
		}
		m_currIndex = 0;
	}


	//
	// implemented functions
	//
	private void Clear()
	{
		m_BallList.Clear();
	}
	
	private bool LoadDataFromStream( StreamReader reader )
	{
		Clear();
		
		//zone width
		string text;
		
		text = reader.ReadLine();
		ZoneWidth = float.Parse( text, CultureInfo.InvariantCulture );
		
		//data cnt
		text = reader.ReadLine();
		int dataCnt = int.Parse( text );

		Vector3 xyz;
		BALLDATA aData = null;
		for( int i = 0; i < dataCnt; ++i )
		{
			aData = new BALLDATA();
			
			//data id
			text = reader.ReadLine();
			aData.ID = int.Parse( text );
			m_LastID = aData.ID;
			
			//data name
			aData.dataname = reader.ReadLine();
			
			//count
			text = reader.ReadLine();
			aData.count = int.Parse ( text );
		
			//SPMax
			aData.SPMax = new Vector3[aData.count];
			for( int j = 0; j < aData.count; ++j )
			{
				text = reader.ReadLine();
				xyz.x = float.Parse(text, CultureInfo.InvariantCulture);
				text = reader.ReadLine();
				xyz.y = float.Parse(text, CultureInfo.InvariantCulture);
				text = reader.ReadLine();
				xyz.z = float.Parse(text, CultureInfo.InvariantCulture);
				aData.SPMax[j] = xyz;
			}
			
			//SPMin
			aData.SPMin = new Vector3[aData.count];
			for( int j = 0; j < aData.count; ++j )
			{
				text = reader.ReadLine();
				xyz.x = float.Parse(text, CultureInfo.InvariantCulture);
				text = reader.ReadLine();
				xyz.y = float.Parse(text, CultureInfo.InvariantCulture);
				text = reader.ReadLine();
				xyz.z = float.Parse(text, CultureInfo.InvariantCulture);
				aData.SPMin[j] = xyz;
			}
			
			//fInTime
			text = reader.ReadLine();
			aData.fInTime = float.Parse ( text, CultureInfo.InvariantCulture );
			
			//fOutTime
			text = reader.ReadLine();
			aData.fOutTime = float.Parse ( text, CultureInfo.InvariantCulture );
			
			//fMinSpeed
			text = reader.ReadLine();
			aData.fMinSpeed = float.Parse ( text, CultureInfo.InvariantCulture );
			
			//fMaxSpeed
			text = reader.ReadLine();
			aData.fMaxSpeed = float.Parse ( text, CultureInfo.InvariantCulture );
			
			//fThrowViewThrowRatio
			text = reader.ReadLine();
			aData.fThrowViewThrowRatio = float.Parse ( text, CultureInfo.InvariantCulture );
			
			//fHitViewThrowRatio
			text = reader.ReadLine();
			aData.fHitViewThrowRatio = float.Parse ( text, CultureInfo.InvariantCulture );
			
			
			m_BallList.Add( aData );
		}
		
		m_LastID++;
		reader.Close();
		return true;
	}
	
	public bool LoadDataAndroid()
	{
		TextAsset ballData = AssetBundleManager.LoadAssetBundleData( "AssetBundle_TBL", "TBL/BallData" ) as TextAsset;
		
		MemoryStream memStream = new MemoryStream( ballData.bytes );
		StreamReader reader = new StreamReader( memStream );
		
		return LoadDataFromStream( reader );
	}
	
	public void SaveData()
	{
		FileInfo fileInfo = new FileInfo("./Assets/Resources/BallData.txt");
		StreamWriter writer = fileInfo.CreateText();
		
		//zone width
		writer.WriteLine( ZoneWidth.ToString( CultureInfo.InvariantCulture ) );
		
		//data cnt
		writer.WriteLine( m_BallList.Count.ToString() );
		
		foreach( BALLDATA aData in m_BallList )
		{
			//ID
			writer.WriteLine( aData.ID.ToString() );
			
			//data name
			writer.WriteLine( aData.dataname );

			//count
			writer.WriteLine( aData.count.ToString() );

			//SPMax
			for( int i = 0; i < aData.count; ++i )
			{
				writer.WriteLine( aData.SPMax[i].x.ToString( CultureInfo.InvariantCulture ) );
				writer.WriteLine( aData.SPMax[i].y.ToString( CultureInfo.InvariantCulture ) );
				writer.WriteLine( aData.SPMax[i].z.ToString( CultureInfo.InvariantCulture ) );
			}
			//SPMin
			for( int i = 0; i < aData.count; ++i )
			{
				writer.WriteLine( aData.SPMin[i].x.ToString( CultureInfo.InvariantCulture ) );
				writer.WriteLine( aData.SPMin[i].y.ToString( CultureInfo.InvariantCulture ) );
				writer.WriteLine( aData.SPMin[i].z.ToString( CultureInfo.InvariantCulture ) );
			}
			
			//fInTime, fOutTime, fMinSpeed, fMaxSpeed, fThrowViewThrowRatio, fHitViewThrowRatio
			writer.WriteLine( aData.fInTime.ToString( CultureInfo.InvariantCulture ) );
			writer.WriteLine( aData.fOutTime.ToString( CultureInfo.InvariantCulture ) );
			writer.WriteLine( aData.fMinSpeed.ToString( CultureInfo.InvariantCulture ) );
			writer.WriteLine( aData.fMaxSpeed.ToString( CultureInfo.InvariantCulture ) );
			writer.WriteLine( aData.fThrowViewThrowRatio.ToString( CultureInfo.InvariantCulture ) );
			writer.WriteLine( aData.fHitViewThrowRatio.ToString( CultureInfo.InvariantCulture ) );
		}
		
		writer.Close();
	}
	
	public BALLDATA GetBallData( int ID )
	{
		for( int i = 0; i < m_BallList.Count; ++i )
		{
			if( m_BallList[i].ID == ID )
				return m_BallList[i];
		}
		
		return null;
	}
	
	public BALLDATA Get1stBallData( out int ID )
	{
		ID = m_BallList[0].ID;
		return m_BallList[0];
	}
	
	public BALLDATA GetRandomBallData()
	{
		int index = Random.Range(0, m_BallList.Count);
		return m_BallList[index];
	}
	
	public BALLDATA GetBallData( string ballDataName )
	{
		foreach( BALLDATA aData in m_BallList )
		{
			if( aData.dataname == ballDataName )
				return aData;
		}
		return null;
	}
	
	public BALLDATA GetCurrentBallData()
	{
		if( m_currIndex >= m_BallList.Count )
			return null;
		return m_BallList[m_currIndex];
	}
	
	public BALLDATA GetPrevBallData()
	{
		--m_currIndex;
		if( m_currIndex < 0 ) m_currIndex = 0;
		return m_BallList[m_currIndex];
	}
	
	public BALLDATA GetNextBallData()
	{
		++m_currIndex;
		if( m_currIndex >= m_BallList.Count ) 
			m_currIndex = m_BallList.Count-1;
		return m_BallList[m_currIndex];
	}

	public void EditBallData( string name, int count, Vector3[] SPMax, Vector3[] SPMin, float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio, float fHitViewThrowRatio)
	{
		foreach( BALLDATA aData in m_BallList )
		{
			if( aData.dataname == name )
			{
				aData.count			= count;
				aData.SPMax			= null;
				aData.SPMax			= new Vector3[count];
				for( int i = 0; i < count; ++i )
				{
					aData.SPMax[i]		= SPMax[i];
				}
				aData.SPMin			= new Vector3[count];
				for( int i = 0; i < count; ++i )
				{
					aData.SPMin[i]		= SPMin[i];
				}
				aData.fInTime		= fInTime;
				aData.fOutTime		= fOutTime;
				aData.fMinSpeed		= fMinSpeed;
				aData.fMaxSpeed		= fMaxSpeed;
				aData.fThrowViewThrowRatio = fThrowViewThrowRatio;
				aData.fHitViewThrowRatio = fHitViewThrowRatio;
				return;
			}
		}
	}
	
}
