using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads one bundle through Unity's cache; each instance can be started only once, unless the download fails.
/// </summary>
public class AssetDownLoader : MonoBehaviour 
{
	AssetBundle m_AssetBundle = null;
	WWW m_WWW = null;

	ASSET_DOWN_STATUS m_Status = ASSET_DOWN_STATUS.eADS_NONE;

	float m_fLastProgress = 0.0f;


	IEnumerator DataDown(string URL, int version)
	{
		m_WWW = WWW.LoadFromCacheOrDownload(URL, version);
		yield return m_WWW;

		if (!string.IsNullOrEmpty(m_WWW.error))
		{
			Debug.LogError(" AssetDownLoader Failed!! URL :" + URL + ", Version :" + version + ", Error :" + m_WWW.error);
			m_WWW.Dispose();
			m_WWW = null;
			m_Status = ASSET_DOWN_STATUS.eADS_NONE;
			yield break;
		}

		m_AssetBundle = m_WWW.assetBundle;
		m_Status = ASSET_DOWN_STATUS.eADS_COMPLETE;
		m_WWW.Dispose();
		m_WWW = null;
	}

	public void StartDownLoad(string URL, int version)
	{
		if(ASSET_DOWN_STATUS.eADS_NONE != m_Status)
		{
			Debug.LogWarning(" AssetDownLoader Already Started!! URL :" + URL + ", Version :" + version);
			return;
		}

		m_Status = ASSET_DOWN_STATUS.eADS_START;
		StartCoroutine(DataDown(URL, version));
	}

	public float GetProgress()
	{
		return m_fLastProgress;
	}

	public ASSET_DOWN_STATUS GetStatus()
	{
		return m_Status;
	}

	public AssetBundle GetAssetBundle()
	{
		return m_AssetBundle;
	}

	void Update()
	{
		// Sampled each frame while the request is alive; after disposal GetProgress keeps the last
		// sampled value, which may be below 1.
		if (m_WWW != null)
		{
			m_fLastProgress = m_WWW.progress;
		}
	}
}
