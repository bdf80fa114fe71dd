/*
 * Pools ball GameObjects per BALL_CACHE_TYPE, giving each type its own FIFO queue in an array
 * indexed by the enum value. BuildCache, called through Initialize, loads one inactive ball per
 * type from the "AssetBundle_Game" bundle. GetBallFromCache hands out a pooled ball reset to the
 * origin and activated, or instantiates a new one when that queue is empty, and DestroyBall resets
 * a used ball and pushes it back. The type passed to DestroyBall picks the queue, so a ball
 * returned under another type joins that other pool. Pools grow as extra balls are returned and
 * are never trimmed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallCacheManager
{
	/// <summary>
	/// One queue per enum value below eBCT_MAX; indexing with a value outside that range throws.
	/// </summary>
	private Queue<GameObject>[]		m_BallCacheList = null;

	public BallCacheManager()
	{
		m_BallCacheList		= new Queue<GameObject>[(int)BALL_CACHE_TYPE.eBCT_MAX];
		for(int i = 0; i < (int)BALL_CACHE_TYPE.eBCT_MAX; ++i)
		{
			m_BallCacheList[i] = new Queue<GameObject>();
		}
	}

	~BallCacheManager()
	{
		for(int i=0;i<(int)BALL_CACHE_TYPE.eBCT_MAX;++i)
		{
			m_BallCacheList[i] = null;
		}
		m_BallCacheList = null;
	}

	//==============================================================================
	/// <summary>
	/// Cache 생성
	/// </summary>
	public void BuildCache()
	{
		GameObject m_go = null;

		// 투수의 투구 공
		m_go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity);
		m_go.transform.position = Vector3.zero;
		m_go.SetActive(false);
		m_go.name = "BALL_PHT";
		m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL].Enqueue(m_go);
		
		// 타격 공
		m_go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity);
		m_go.SetActive(false);
		m_go.name = "BALL_HT";
		m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_HIT_BALL].Enqueue(m_go);

		// 야수의 잡기용 공
		m_go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity);
		m_go.SetActive(false);
		m_go.name = "BALL_AT";
		m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_ATTACH_BALL].Enqueue(m_go);
		
		// 야수의 던지기용 공
		m_go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity);
		// The throw ball uses the same HBall prefab as the hit ball; only its name and queue
		// differ.
		m_go.SetActive(false);
		m_go.name = "BALL_TH";
		m_BallCacheList[(int)BALL_CACHE_TYPE.eBCT_THROW_BALL].Enqueue(m_go);
	}
	
	//==============================================================================
	/// <summary>
	/// Cache Manager 초기화. 캐시 생성
	/// </summary>
	public void Initialize()
	{
		BuildCache();
	}
	
	//==============================================================================
	/// <summary>
	/// Cache Manager 제거. 캐시 삭제
	/// </summary>
	public void Destroy()
	{

	}
	
	//==============================================================================
	/// <summary>
	/// 캐시에서 공을 가져온다. 캐시가 비어 있으면 새로 생성한다.
	/// </summary>
	/// <param name="ballCacheType">
	/// A <see cref="BALL_CACHE_TYPE"/>
	/// </param>
	/// <returns>
	/// A <see cref="GameObject"/>
	/// </returns>
	public GameObject GetBallFromCache(BALL_CACHE_TYPE ballCacheType)
	{
		GameObject go = null;

		// 캐시에 들어 있을 경우.
		if(m_BallCacheList[(int)ballCacheType].Count > 0)
		{
			// DestroyBall resets position but not rotation, so rotation is cleared here before the
			// ball is reactivated.
			go = m_BallCacheList[(int)ballCacheType].Dequeue();
			go.transform.position = Vector3.zero;
			go.transform.rotation  = Quaternion.identity;
			go.SetActive(true);
			return go;
		}

		// On this fallback path the new ball keeps its prefab's default name and active state, and
		// it enters the pool only once DestroyBall returns it.
		switch(ballCacheType)
		{
		case BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL:
			go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity);
			break;
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
			go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity);
			break;
		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity);			
			break;
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
			go = (GameObject)Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity);
			break;
		}
		
		return go;
	}
	
	//==============================================================================
	/// <summary>
	/// 사용한 공을 초기화하여 캐시에 반환한다.
	/// </summary>
	/// <param name="ballCacheType">
	/// A <see cref="BALL_CACHE_TYPE"/>
	/// </param>
	/// <param name="go">
	/// A <see cref="GameObject"/>
	/// </param>
	public void DestroyBall(BALL_CACHE_TYPE ballCacheType, GameObject go)
	{
		// Detaching first makes the position reset world-based and keeps a later destroy of the
		// old parent from taking the pooled ball with it.
		go.transform.parent = null;
		go.transform.position = Vector3.zero;

		switch(ballCacheType)
		{
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
		{
			// Hit and throw balls must carry a BallPhysics3 component; without one, GetComponent
			// gives null and Initialize throws before the ball is pooled.
			BallPhysics3 ballPhy = go.GetComponent<BallPhysics3>();
			ballPhy.Initialize();
		}
			break;
		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			// Attach balls are rescaled to 0.007 on every axis, while pitcher balls fall through
			// with only the parent and position reset.
			go.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
			break;
		}

		go.SetActive(false);
		// Balls are enqueued at the back, so the oldest returned ball is the next one handed out.
		m_BallCacheList[(int)ballCacheType].Enqueue(go);
	}
}
