/*
 * Swaps textures on the home and away dugout, gallery and flag objects found by name, and
 * Initialize must run before any Apply call. ApplyDugOut gets a texture name from a uniform table
 * entry. When that entry's dugout is "0", it falls back to the home uniform of the player's team.
 * ApplyGallery and ApplyFlag take the name directly from the team data and retexture each direct
 * child of their object.
 */
using UnityEngine;

public class StadiumBGManager : MonoBehaviour {

	private GameObject[] m_BGDugOut;
	private GameObject[] m_BGGallery;
	private GameObject[] m_BGFlag;

	public void Initialize () {
		// Two slots per array, indexed by the TEAM_TYPE home and away values.
		m_BGDugOut = new GameObject[2];
		m_BGDugOut[(int)TEAM_TYPE.eTM_HOME] = GameObject.Find("DUGOUT_HOME");
		m_BGDugOut[(int)TEAM_TYPE.eTM_AWAY] = GameObject.Find("DUGOUT_AWAY");
		m_BGGallery = new GameObject[2];
		m_BGGallery[(int)TEAM_TYPE.eTM_HOME] = GameObject.Find("GALLERY_HOME");
		m_BGGallery[(int)TEAM_TYPE.eTM_AWAY] = GameObject.Find("GALLERY_AWAY");
		m_BGFlag = new GameObject[2];
		m_BGFlag[(int)TEAM_TYPE.eTM_HOME] = GameObject.Find("FLAG_HOME");
		m_BGFlag[(int)TEAM_TYPE.eTM_AWAY] = GameObject.Find("FLAG_AWAY");
	}
	
	/// <summary>
	/// A failed object, uniform or team lookup logs an error and returns without touching the
	/// dugout. A failed home-uniform lookup is only logged, and it matters only when the fallback
	/// is needed.
	/// </summary>
	public void ApplyDugOut( TEAM_TYPE teamType, uint uniformID ) {
		if( m_BGDugOut[(int)teamType] == null ) {
			Debug.LogError( " StadiumBGManager,  ApplyDugOut Object Not Exist!!" );
			return;	
		}
		
		// uniformID 값을 이용해 TBL로 유니폼 정보를 얻어옴.
		BplayerTeamUniformTBL tblTeamUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniformData = null;
		// A failed lookup logs and stops here, since uniformData stays null.
		if( tblTeamUniform.FindFromTBL( uniformID, out uniformData ) == false ) {
			Debug.LogError( "BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID );
			return;
		}
		
		// The team looked up is always the player's own team, whatever teamType is passed.
		BTeamTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamData = null;
		if( TeamTBL.FindFromTBL( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out teamData ) == false ) {
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );
			return;
		}
		
		// Fetches the same uniform table again, this time to get the team's home uniform.
		BplayerTeamUniformTBL tblPlayerUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		
		
		BPlayerTeamUniform defaultUniformData = null;
		if( tblPlayerUniform.FindFromTBL( teamData.m_HomeUniform, out defaultUniformData ) == false ) {
			Debug.LogError( "BplayerTeamUniformTBL ID Find Error!!, ID : " + teamData.m_HomeUniform );
		}
		
		if( uniformData.m_DugOut == "0" ) {
			if( defaultUniformData == null ) {
				return;
			}
			// For example, an entry whose dugout is "0" takes the home uniform's dugout value. If
			// no home uniform was found, the method returns above without changing anything.
			uniformData.m_DugOut = defaultUniformData.m_DugOut;
		}
		
		// m_DugOut의 값에 따라 텍스쳐를 로딩시킴.
		string path = "TEXTURE/DUGOUT/" + uniformData.m_DugOut;
		
		// A missing texture is only logged. The null is still passed to SetTexture below, which
		// clears the material's main texture.
		Texture texture = AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_DUGOUT",path ) as Texture;
		if( texture == null ) {
			Debug.LogError( " StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + path );
		}
		
		m_BGDugOut[(int)teamType].GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", texture );
		
		texture = null;
	}

	/// <summary>
	/// teamData must not be null, and its m_Gallery names the texture under TEXTURE/GALLERY.
	/// </summary>
	public void ApplyGallery( TEAM_TYPE teamType, BTeam teamData ) {
		if( m_BGGallery[(int)teamType] == null ) {
			Debug.LogError( " StadiumBGManager,  ApplyGallery Object Not Exist!!" );
			return;	
		}
		
		// m_Gallery의 값에 따라 텍스쳐를 로딩시킴.
		string path = "TEXTURE/GALLERY/" + teamData.m_Gallery;
		
		Texture texture = AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_GALLERY",path ) as Texture;
		if( texture == null ) {
			Debug.LogError( " StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + path );
		}

		// 관중석 object는 그대로인채로 Texture만 변경.
		GameObject gallery = m_BGGallery[(int)teamType];
		Transform gallery_component = null;
		// Only direct children are retextured, and each one must carry a MeshRenderer.
		for( int i = 0; i < gallery.transform.childCount; ++i ) {
			gallery_component = gallery.transform.GetChild(i);
			gallery_component.gameObject.GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", texture );
		}
		
		texture = null;
	}

	/// <summary>
	/// Follows the same steps as ApplyGallery, using the flag bundle and m_Flag.
	/// </summary>
	public void ApplyFlag( TEAM_TYPE teamType, BTeam teamData ) {
		if( m_BGFlag[(int)teamType] == null ) {
			Debug.LogError( " StadiumBGManager,  ApplyFlag Object Not Exist!!" );
			return;	
		}
		
		// m_Flag의 값에 따라 텍스쳐를 로딩시킴.
		string path = "TEXTURE/FLAG/" + teamData.m_Flag;
		
		Texture texture = AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_FLAG",path ) as Texture;
		if( texture == null ) {
			Debug.LogError( " StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + path );
		}
		
		// 깃발 object는 그대로인채로 Texture만 변경.
		GameObject Flag = m_BGFlag[(int)teamType];
		Transform Flag_component = null;
		// Each child gets its own material instance through .material, and all of them share the
		// one loaded texture.
		for( int i = 0; i < Flag.transform.childCount; ++i ) {
			Flag_component = Flag.transform.GetChild(i);
			Flag_component.gameObject.GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", texture );
		}
		
		texture = null;
	}
	
	
}
