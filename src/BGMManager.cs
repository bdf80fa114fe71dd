/*
 * Keeps a single background-music object alive across scene loads, reachable through a static
 * instance; Awake decides whether a newly loaded copy replaces the current one, and playback
 * methods drive the attached audio source.
 */
using UnityEngine;

public class BGMManager : MonoBehaviour {
	
	private static BGMManager instance = null;
	
	public static BGMManager Instance
	{
		get { return instance; }
	}
	
	void Awake()
	{		
		if( GlobalData.GetLevelManager() != null )
		{
			//BGM 볼륨설정
			SetVolume( GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bgmVolume );
		}

		if ( instance != null && instance != this ) 
		{
			// On these two scenes, a clip that does not match the current network mode is
			// discarded outright.
			if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.OtherTeamSelectScene || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PlaySettingScene )
			{
				if( GlobalData.g_bNetworkBattleMode && this.gameObject.audio.clip.name == "bgm_main" )
				{
					Destroy( this.gameObject );
					return;
				}
				else if( !GlobalData.g_bNetworkBattleMode && this.gameObject.audio.clip.name == "bgm_network_user" )
				{
					Destroy( this.gameObject );
					return;
				}
			}
			
			// Same clip already playing: keep the old object so music continues without
			// restarting.
			if( instance.gameObject.audio.clip.name == this.gameObject.audio.clip.name )
			{
				Destroy( this.gameObject );
				return;
			}
			else
			{
				// Different clip: the old music is removed and this object takes over.
				Destroy ( instance.gameObject );
				PlayMenuBGM();			
			}
		}

		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	public void PlayMenuBGM()
	{
		if ( audio.isPlaying == false )
		{
			audio.Play();
		}
		
		SetVolume( GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bgmVolume );
	}
	
	public void StopMenuBGM()
	{
		audio.Stop ();
	}
	
	public void SetVolume( float vol )
	{
		audio.volume = vol;
	}
}
