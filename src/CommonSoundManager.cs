/*
 * Keeps one sound object alive across scene loads and applies the effect volume to its
 * AudioSources. A newer instance takes over Instance and queues the older one's object for
 * destruction.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonSoundManager : MonoBehaviour {

	uint RemoveTimer;
	public CommonSoundManager()
    {
        RemoveTimer = 0;
    }

	List<GameObject> toRemove = new List<GameObject>();


	static private CommonSoundManager instance=null;
	
	static public CommonSoundManager Instance {
		get { return instance; }
	}

	void Awake()
	{
		if (CommonSoundManager.instance != null && CommonSoundManager.instance != this)
		{
			// Component.name renames the owning GameObject, so the old instance's audio objects
			// are renamed "temp" while they wait in the queue.
			toRemove.Add(CommonSoundManager.instance.gameObject);
			Component[] AudioComp = CommonSoundManager.instance.gameObject.GetComponentsInChildren(typeof(AudioSource));
			for (int i = 0; i < AudioComp.Length; i++)
			{
				AudioComp[i].name = "temp";
			}
		}

		RemoveTimer = 0;
		CommonSoundManager.instance = this;
		
		Component[] comp = CommonSoundManager.instance.gameObject.GetComponentsInChildren(typeof(AudioSource));
		for (int i = 0; i < comp.Length; i++)
		{
			if (GlobalData.GetLevelManager())
				comp[i].GetComponent<AudioSource>().volume = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effVolume;
		}


		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// RemoveTimer counts Update calls since Awake. Once it is past 100, the queue is flushed
		// on every frame, since the timer is not reset.
		RemoveTimer++;
		if (RemoveTimer > 100)
		{
			for (int i = 0; i < toRemove.Count; i++)
			{
				Destroy(toRemove[i]);
			}
			toRemove.Clear();
		}
			
	}

	void OnApplicationQuit()
	{
		for (int i = 0; i < toRemove.Count; i++)
		{
			Destroy(toRemove[i]);
		}
		toRemove.Clear();
		Destroy(CommonSoundManager.instance.gameObject);
	}

	/// <summary>
	/// Needs the level manager to exist, since its config supplies the volume.
	/// </summary>
	public void SetVolume()
	{
		Component[] comp = CommonSoundManager.instance.gameObject.GetComponentsInChildren(typeof(AudioSource));
		for (int i = 0; i < comp.Length; i++)
		{
			comp[i].GetComponent<AudioSource>().volume = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effVolume;
		}
	}
}
