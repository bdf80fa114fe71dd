/*
 * Wraps scene AudioSources for effects and background music, plus a cheer-song source created at
 * runtime. Initialize must run first. It finds each sound object by name, records its authored
 * volume as a base and creates the cheer source. The volume setters multiply those bases by a
 * global factor, so the loudness of each sound relative to the others is kept. Update runs two
 * fades: a fixed per-frame drop on the cheer song and a time-based drop on queued BGM. While the
 * sound system is inactive, the play, stop, pause and fade calls return early.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Indexed by GAME_SOUND. A slot stays null when no scene object has that name.
	/// </summary>
	private GameObject[]	m_SoundList;
	/// <summary>
	/// Authored volumes, captured once in Initialize, used as the bases for scaling.
	/// </summary>
	private float[]			m_SoundVolumeList;
	private GameObject[]	m_BGMList;
	private float[]			m_BGMVolumeList;
	
	private GameObject		m_CheerSong;
	/// <summary>
	/// True while the cheer song fades. It also makes IsCheerSongPlaying report false.
	/// </summary>
	private bool			m_bCheerSongVolumeDecrase;
	
	/// <summary>
	/// BGM objects being faded. Update removes each one once its volume reaches zero.
	/// </summary>
	private List<GameObject> m_FadeOutAudioList = new List<GameObject>();

	/// <summary>
	/// The last global BGM factor. It is applied as-is to newly played BGM and to the cheer song,
	/// and it stays 0 until SetBgSoundVolume runs.
	/// </summary>
	private float			m_fCurBGVolume;
	private bool			m_bInitialize = false;

	private bool			m_bActiveSoundSystem = true;

	// Use this for initialization
	public void Initialize() {
		// Repeat calls stop here, so the base volumes and the cheer source are captured only once.
		if( m_bInitialize ) {
			return;
		}
		
		m_bInitialize = true;
		
		// 사운드의 갯수를 미리 정해줌!! 
		// 적게정하면 경쟁사운드 발생, 너무 많으면 메모리 사용.
		m_SoundList = new GameObject[ (int)GAME_SOUND.eGS_MAX ];
		m_SoundList[ (int)GAME_SOUND.eGS_CATCHER_CATCH ] = GameObject.Find("Eff_Catch");
		m_SoundList[ (int)GAME_SOUND.eGS_DEFENCECATCH ] = GameObject.Find("Eff_DefenderCatch");
		m_SoundList[ (int)GAME_SOUND.eGS_SWING ] = GameObject.Find("Eff_SwingMiss");
		m_SoundList[ (int)GAME_SOUND.eGS_STRIKE ] = GameObject.Find("Judgment_Strike");
		m_SoundList[ (int)GAME_SOUND.eGS_STRIKE2 ] = GameObject.Find("Judgment_Strike2");
		m_SoundList[ (int)GAME_SOUND.eGS_STRIKEOUT ] = GameObject.Find("Judgment_StrikeOut");
		m_SoundList[ (int)GAME_SOUND.eGS_BALL ] = GameObject.Find("Judgment_Ball");
		m_SoundList[ (int)GAME_SOUND.eGS_BALL2 ] = GameObject.Find("Judgment_Ball2");
		m_SoundList[ (int)GAME_SOUND.eGS_BALL3 ] = GameObject.Find("Judgment_Ball3");
		m_SoundList[ (int)GAME_SOUND.eGS_FOURBALL ] = GameObject.Find("Judgment_FourBall");
		m_SoundList[ (int)GAME_SOUND.eGS_FOUL ] = GameObject.Find("Judgment_Foul");

		m_SoundList[ (int)GAME_SOUND.eGS_HIT1 ] = GameObject.Find("Eff_Hit1");
		m_SoundList[ (int)GAME_SOUND.eGS_HIT2 ] = GameObject.Find("Eff_Hit2");
		m_SoundList[ (int)GAME_SOUND.eGS_HIT3 ] = GameObject.Find("Eff_Hit3");
		m_SoundList[ (int)GAME_SOUND.eGS_BUNT ] = GameObject.Find("Eff_Bunt");
		m_SoundList[ (int)GAME_SOUND.eGS_FENCEHIT ] = GameObject.Find("Eff_FenceCollition");

		m_SoundList[ (int)GAME_SOUND.eGS_OUT ] = GameObject.Find("Judgment_Out");
		m_SoundList[ (int)GAME_SOUND.eGS_SAFE ] = GameObject.Find("Judgment_Safe");
		m_SoundList[ (int)GAME_SOUND.eGS_HOMEOUT ] = GameObject.Find("Judgment_HomeOut");
		m_SoundList[ (int)GAME_SOUND.eGS_HOMESAFE ] = GameObject.Find("Judgment_HomeSafe");
		m_SoundList[ (int)GAME_SOUND.eGS_DEFENCETHROW ] = GameObject.Find("Eff_Throw");
		m_SoundList[ (int)GAME_SOUND.eGS_SCORE ] = GameObject.Find("Eff_Score");

		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATORIDLE ] = GameObject.Find("Spectator_Idle");
		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATOR_CROWD1 ] = GameObject.Find("Spectator_Crowd1");
		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATOR_CROWD2 ] = GameObject.Find("Spectator_Crowd2");
		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATOR_CROWD3 ] = GameObject.Find("Spectator_Crowd3");

		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATOR_BALLOON1 ] = GameObject.Find("Spectator_balloon1");
		m_SoundList[ (int)GAME_SOUND.eGS_SPECTATOR_BALLOON2 ] = GameObject.Find("Spectator_balloon2");

		m_SoundList[ (int)GAME_SOUND.eGS_TIME ] = GameObject.Find("Eff_Time");
		m_SoundList[ (int)GAME_SOUND.eGS_HITBYPITCH ] = GameObject.Find("Judgment_HitByPitch");
		m_SoundList[ (int)GAME_SOUND.eGS_HOMERUN ] = GameObject.Find("Judgment_HomeRun");
		m_SoundList[ (int)GAME_SOUND.eGS_FAIR ] = GameObject.Find("Judgment_Fair");
		
		m_SoundVolumeList = new float[ (int)GAME_SOUND.eGS_MAX ];
		for( int i = 0; i < (int)GAME_SOUND.eGS_MAX; ++i ) {
			if( m_SoundList[i] != null ) {
				m_SoundVolumeList[i] = m_SoundList[i].audio.volume;		
			}
		}
		
        m_CheerSong = new GameObject( "PlayerCheer" );
		// Adds the source by type name. The cheer-song methods fetch it again with GetComponent on
		// each use.
		m_CheerSong.AddComponent("AudioSource");
		
		m_BGMList = new GameObject[ (int)GAME_BGM.eGBGM_SONG_MAX ];
		m_BGMList[ (int)GAME_BGM.eGBGM_LINEUP ] = GameObject.Find("BGM_LineUp");
		m_BGMList[ (int)GAME_BGM.eGBGM_INNING ] = GameObject.Find("BGM_Inning");
		m_BGMList[ (int)GAME_BGM.eGBGM_CHANGE ] = GameObject.Find("BGM_Change");
		m_BGMList[ (int)GAME_BGM.eGBGM_RESULT_WIN ] = GameObject.Find("BGM_Result_win");
		m_BGMList[ (int)GAME_BGM.eGBGM_RESULT_LOSE ] = GameObject.Find("BGM_Result_lose");

		m_BGMVolumeList = new float[ (int)GAME_BGM.eGBGM_SONG_MAX ];
		// Every BGM slot must have been found, because this loop reads each one's audio without a
		// check.
		for( int i = 0; i < (int)GAME_BGM.eGBGM_SONG_MAX; ++i ) {
			m_BGMVolumeList[i] = m_BGMList[i].audio.volume;		
		}
	
	}

	public void SetActiveSoundSystem( bool bActive )
	{
		m_bActiveSoundSystem = bActive;
	}

	/// <summary>
	/// gameSound must name a sound whose object Initialize found.
	/// </summary>
	public void PlaySound( GAME_SOUND gameSound )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		// 같은 사운드 재생중이면 다시 재생시키지 않음. 사운드 한계 초과중이면 성능저하 발생하므로.
		if( m_SoundList[ (int)gameSound ].audio.isPlaying ) {
			return;
		}

		// Play uses the stored base times the configured volume, as
		// SetEffectSoundVolume does.
		m_SoundList[ (int)gameSound ].audio.volume = m_SoundVolumeList[ (int)gameSound ] * GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effVolume;
		
		// For example, a base of 0.8 with an effect volume of 0.5 plays at 0.4.
		m_SoundList[ (int)gameSound ].audio.Play();		
	}
	
	public void StopSound( GAME_SOUND gameSound )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		m_SoundList[ (int)gameSound ].audio.Stop();
	}
	
	public void PlayBGM( GAME_BGM gameBGM )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		m_BGMList[ (int)gameBGM ].audio.volume = m_fCurBGVolume;

		m_BGMList[ (int)gameBGM ].audio.Play();					
	}
	
	public void StopBGM( GAME_BGM gameBGM )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		m_BGMList[ (int)gameBGM ].audio.Stop();					
	}

	/// <summary>
	/// Only queues the object, and Update lowers its volume and stops it. Queuing the same BGM
	/// twice lowers it twice per frame, so it fades twice as fast.
	/// </summary>
	public void FadeOutBGM( GAME_BGM gameBGM )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		m_FadeOutAudioList.Add( m_BGMList[ (int)gameBGM ] );
	}

	/// <summary>
	/// Each base is scaled by the same factor, so bases 1.0 and 0.5 at volume 0.6 become 0.6 and
	/// 0.3, keeping their 2:1 ratio.
	/// </summary>
	public void SetEffectSoundVolume( float volume )
	{
		// GA0050124 대비. 전체 볼륨 조정이 바뀌더라도 각 사운드간 볼륨 차이를 유지해야한다.
		for( int i = 0; i < (int)GAME_SOUND.eGS_MAX; ++i ) {
			if( m_SoundList[i] != null ) {
				m_SoundList[i].audio.volume = m_SoundVolumeList[i] * volume;		
			}
		}
	}

	/// <summary>
	/// A playing cheer song takes the factor as-is rather than a scaled base.
	/// </summary>
	public void SetBgSoundVolume( float volume )
	{
		// GA0050124 대비. 전체 볼륨 조정이 바뀌더라도 각 사운드간 볼륨 차이를 유지해야한다.
		for( int i = 0; i < (int)GAME_BGM.eGBGM_SONG_MAX; ++i ) {
			m_BGMList[i].audio.volume = m_BGMVolumeList[i] * volume;		
		}
		m_fCurBGVolume = volume;
		
		// Cheer Song.
		if( IsCheerSongPlaying() ) {
			// IsCheerSongPlaying returns true whenever the system is inactive and false during a
			// fade, so a fading song keeps its decreasing volume.
			m_CheerSong.GetComponent("AudioSource").audio.volume = m_fCurBGVolume;
		}
		
	}
	
	// 응원가.
	public void PlayCheerSong( string name )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		// An empty name or "-" means there is no cheer song to play.
		if( name == string.Empty || name == "-" ) {
			return;
		}

		// Cancels any fade left over from a previous song, so the new song is not faded out.
		m_bCheerSongVolumeDecrase = false;

        // 압축된 사운드(.mp3) 대비. 2012.01.12.
		AudioClip clip = AssetBundleManager.LoadUncompressedAssetBundleData("AssetBundle_Cheersong_" + name, "CheerSong/" + name ) as AudioClip;
        m_CheerSong.GetComponent("AudioSource").audio.clip  = clip;

		// 응원가 재생
		m_CheerSong.GetComponent("AudioSource").audio.Play();
		
		// 현재 BG 볼륨을 따르도록..
		m_CheerSong.GetComponent("AudioSource").audio.volume = m_fCurBGVolume;
	}
	
	public void StartCheerSongVolumeDecrease()
	{
		m_bCheerSongVolumeDecrase = true;
	}
	
	/// <summary>
	/// The fade flag is cleared before the active check, so Update stops fading even while the
	/// system is inactive.
	/// </summary>
	public void StopCheerSong()
	{
		m_bCheerSongVolumeDecrase = false;

		if( m_bActiveSoundSystem == false ) {
			return;
		}
		m_CheerSong.GetComponent("AudioSource").audio.Stop();
	}
	
	public void PauseCheerSong( bool bPause )
	{
		if( m_bActiveSoundSystem == false ) {
			return;
		}
		if( bPause ) {
			m_CheerSong.GetComponent("AudioSource").audio.Pause();
		} else {
			m_CheerSong.GetComponent("AudioSource").audio.Play();
		}
	}


	public bool IsCheerSongPlaying()
	{
		if( m_bActiveSoundSystem == false ) {
			return true;
		}
		if( m_bCheerSongVolumeDecrase ) {
			return false;
		}
		
		return m_CheerSong.GetComponent("AudioSource").audio.isPlaying;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( m_bCheerSongVolumeDecrase ) {
			// Drops by 0.02 per frame, so a fade from 1.0 lasts 50 frames, however long those
			// frames take.
			m_CheerSong.GetComponent("AudioSource").audio.volume -= 0.02f;
			if( m_CheerSong.GetComponent("AudioSource").audio.volume <= 0.0f ) {
				StopCheerSong();
			}
		}
		
		List<int> sound_hit = new List<int>();
		
		for( int i = 0; i < m_FadeOutAudioList.Count; ++i ) {
			// Drops by 0.3 per second, so a fade from 0.9 lasts about 3 seconds.
			m_FadeOutAudioList[i].audio.volume -= Time.deltaTime * 0.3f;
			if( m_FadeOutAudioList[i].audio.volume <= 0.0f ) {
				// Recovers the GAME_BGM value from the object's slot in m_BGMList.
				StopBGM( (GAME_BGM)System.Array.IndexOf( m_BGMList, m_FadeOutAudioList[i] ) );		
				
				sound_hit.Add( i );
			}
		}
	
		// Removes from the highest index down, so earlier removals don't shift the indices still
		// waiting to be removed.
		for( int i = sound_hit.Count - 1; i >= 0; --i ) {
			m_FadeOutAudioList.RemoveAt( sound_hit[i] );
		}
		
	}
}
