/*
 * Holds references to the result screen's labels, logos and icons, and fills them when the scene
 * manager asks. Initialize loads UI layout info, then AttachUI finds each object by name, writes
 * fixed titles, hides the side marker that is not the player's and hides all three result icons.
 * SetDefaultInfo then shows the score-based icon, zeroed rewards, logos, scores, names and
 * pitchers. SetRewardValue and the win/draw setters run again when the server replies. Initialize
 * must come first, since every setter uses fields that AttachUI fills.
 */
using UnityEngine;
public class Network_BattleModeResultSceneUI 
{
	//プレイヤー報酬パネル.
	GameObject AwayTeamLogo = null;
	GameObject AwayTeamName = null;
	GameObject AwayTeamScore = null;
	GameObject AwayWinIcon = null;
	GameObject DrawIcon = null;
	GameObject HomeTeamLogo = null;
	GameObject HomeTeamName = null;
	GameObject HomeTeamScore = null;
	GameObject HomeWinIcon = null;
	GameObject PlayRewardTitle = null;
	GameObject PlayRewardValue = null;
	GameObject ResultWinPitcherName = null;
	GameObject ResultWinPitcherTitle = null;
	GameObject ResultLosePitcherName = null;
	GameObject ResultLosePitcherTitle = null;
	GameObject ResultSavePitcherName = null;
	GameObject ResultSavePitcherTitle = null;
	GameObject ResultRewardPoint = null;
	GameObject ResultRewardPoint_ = null;
	GameObject ResultRewardPoint_Revenge = null;
	GameObject ResultRewardPoint_Revenge_ = null;
	GameObject ResultRewardPoint_WinStreak = null;
	GameObject ResultRewardPoint_WinStreak_ = null;
	GameObject ResultRewardTitle = null;
	GameObject ResultRewardValue = null;
	GameObject RewardItemIcon = null;
	GameObject RewardTitle = null;
	GameObject RewardValue = null;
	GameObject MyTeamHome = null;
	GameObject MyTeamAway = null;

	//外部からLevelManager.を触るのを防ぐ用.
	public BCommonStringTBL			CommonStringTBL = null;

	void Start () {
	
	}

	public void Initialize( )
	{
		UIAdjustTool UITool = new UIAdjustTool();
		UITool.LoadUIInfo();
		
		//メンバの初期化が終ったら、AttachUIで紐付けの旨を行う
		AttachUI();
	}
	

	public void SetDefaultInfo(
		uint homeTeamUID, uint awayTeamUID,
		int homeTeamScore, int awayTeamScore,
		string strHomeTeamName, string strAwayTeamName,
		uint WinPitcher, uint LosePitcher, uint SavePitcher )
	{
		// The icon here comes from the scores alone: home 5 and away 3 shows the home win icon,
		// while 4 to 4 shows the draw icon.
		if( homeTeamScore > awayTeamScore )
		{
			SetHomeTeamWin();
		}
		else if( homeTeamScore < awayTeamScore )
		{
			SetAwayTeamWin();
		}
		else
		{
			SetDraw();
		}
		// Rewards start at zero and show as plain "0" until the server reply supplies the real
		// values.
		SetRewardValue( 0,0,0,0,0,0 );

		// チーム
		BTeamTBL _TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		BTeam _Team = null;
		// A logo is found in two steps: the team UID gives a BTeam row, whose m_Team keys the
		// BPlayerTeam row holding the icon name for the material path. If either lookup fails, the
		// method logs and returns.
		if( !_TeamTBL.FindFromTBL( awayTeamUID, out _Team ) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID );
			return;
		}

		// プレイヤーチーム
		BPlayerTeamTBL _PlayerTeamTbL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL ) as BPlayerTeamTBL;
		BPlayerTeam _PlayerTeam = null;
		if( !_PlayerTeamTbL.FindFromTBL( _Team.m_Team, out _PlayerTeam ) )
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _Team.m_Team );
			return ;
		}

		// マテリアル取得
		string _TexturePath = "UITexture/Materials/" + _PlayerTeam.m_NewIcon;
		Material mat = Resources.Load(_TexturePath) as Material;
		AwayTeamLogo.GetComponent<UIButton>().SetMaterial( mat );
		
		AwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

		//---------------------------------------

		if( !_TeamTBL.FindFromTBL( homeTeamUID, out _Team ) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID );
			return;
		}

		if( !_PlayerTeamTbL.FindFromTBL( _Team.m_Team, out _PlayerTeam ) )
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _Team.m_Team );
			return ;
		}

		_TexturePath = "UITexture/Materials/" + _PlayerTeam.m_NewIcon;
		mat = Resources.Load(_TexturePath) as Material;
		HomeTeamLogo.GetComponent<UIButton>().SetMaterial( mat );
		
		HomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();

		HomeTeamName.GetComponent<SpriteText>().Text = strHomeTeamName;
		AwayTeamName.GetComponent<SpriteText>().Text = strAwayTeamName;

		// 勝リリーフ投手
		if( WinPitcher != 0 )
		{
			BPlayerCardBaseInfo _W = new BPlayerCardBaseInfo();
			_W.initialize( (uint)WinPitcher );
			ResultWinPitcherName.GetComponent<SpriteText>().Text = _W.GetName();
		}
		// 負リリーフ投手
		if( LosePitcher != 0 )
		{
			BPlayerCardBaseInfo _L = new BPlayerCardBaseInfo();
			_L.initialize( (uint)LosePitcher );
			ResultLosePitcherName.GetComponent<SpriteText>().Text = _L.GetName();
		}
		// セーブ投手
		if( SavePitcher != 0 )
		{
			BPlayerCardBaseInfo _S = new BPlayerCardBaseInfo();
			_S.initialize( SavePitcher );
			ResultSavePitcherName.GetComponent<SpriteText>().Text = _S.GetName();
		}
	}
	
	void AttachUI( ){

		//ローカルデータベースの作成.
		CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		
		// GameObject.Find returns only active objects, so every reference is captured here while
		// active, including the icons hidden at the end. Later SetActive(true) calls work through
		// these stored references.
		AwayTeamLogo = GameObject.Find("AwayTeamLogo");
		AwayTeamName = GameObject.Find("AwayTeamName");
		AwayTeamScore = GameObject.Find("AwayTeamScore");
		AwayWinIcon = GameObject.Find("AwayWinIcon");
		DrawIcon = GameObject.Find("DrawIcon");
		HomeTeamLogo = GameObject.Find("HomeTeamLogo");
		HomeTeamName = GameObject.Find("HomeTeamName");
		HomeTeamScore = GameObject.Find("HomeTeamScore");
		HomeWinIcon = GameObject.Find("HomeWinIcon");
		PlayRewardTitle = GameObject.Find("PlayRewardTitle");
		PlayRewardValue = GameObject.Find("PlayRewardValue");

		ResultWinPitcherName = GameObject.Find("ResultWinPitcherName");
		ResultWinPitcherTitle = GameObject.Find("ResultWinPitcherTitle");
		ResultLosePitcherName = GameObject.Find("ResultLosePitcherName");
		ResultLosePitcherTitle = GameObject.Find("ResultLosePitcherTitle");
		ResultSavePitcherName = GameObject.Find("ResultSavePitcherName");
		ResultSavePitcherTitle = GameObject.Find("ResultSavePitcherTitle");
		ResultRewardPoint = GameObject.Find("ResultRewardPoint");
		ResultRewardPoint_ = GameObject.Find("ResultRewardPoint_");
		ResultRewardPoint_Revenge = GameObject.Find("ResultRewardPoint_Revenge");
		ResultRewardPoint_Revenge_ = GameObject.Find("ResultRewardPoint_Revenge_");
		ResultRewardPoint_WinStreak = GameObject.Find("ResultRewardPoint_WinStreak");
		ResultRewardPoint_WinStreak_ = GameObject.Find("ResultRewardPoint_WinStreak_");
		ResultRewardTitle = GameObject.Find("ResultRewardTitle");
		ResultRewardValue = GameObject.Find("ResultRewardValue");

		RewardItemIcon = GameObject.Find("RewardItemIcon");
		RewardTitle = GameObject.Find("RewardTitle");
		RewardValue = GameObject.Find("RewardValue");

		// Titles come from fixed common-string ids and are set once; only the value labels change
		// later.
		ResultWinPitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220722);
		ResultLosePitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220721);
		ResultSavePitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220684);

		RewardTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220190);
		PlayRewardTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220432);
		ResultRewardTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220433);

		ResultRewardPoint.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220855);
		ResultRewardPoint_WinStreak.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220843);
		ResultRewardPoint_Revenge.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220845);

		GameObject.Find("NextButton").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220875);


		MyTeamHome = GameObject.Find("MyTeamHome");
		MyTeamAway = GameObject.Find("MyTeamAway");

		// Only the marker for the player's own side stays visible.
		if( GlobalData.g_bMyHomeGround )
		{
			MyTeamAway.SetActive( false );
		}
		else
		{
			MyTeamHome.SetActive( false );
		}

		string _IconPath = "Texture/Icon/icon_game money";
		// The reward icon texture is loaded from the icon asset bundle by path.
		RewardItemIcon.GetComponent<UIButton>().SetTexture( AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon",_IconPath ) as Texture2D );
		
		// All three result icons start hidden, so the first one shown is the one SetDefaultInfo
		// picks.
		DrawIcon.SetActive(false);
		HomeWinIcon.SetActive(false);
		AwayWinIcon.SetActive(false);
	}

	public void SetRewardValue( int nReward, int nPlayReward, int nResultReward, short Point, short StreakPoint, short RevengePoint )
	{
		// The total gets a unit string appended after a space; the play and result parts are plain
		// numbers.
		RewardValue.GetComponent<SpriteText>().Text = nReward.ToString() + " " + CommonStringTBL.GetString(220271);
		PlayRewardValue.GetComponent<SpriteText>().Text = nPlayReward.ToString();
		ResultRewardValue.GetComponent<SpriteText>().Text = nResultReward.ToString();

        // Only positive values get a "+": 12 shows "+12", 0 shows "0" and -4 shows "-4".
        ResultRewardPoint_.GetComponent<SpriteText>().Text = ( Point > 0 ? "+" : string.Empty ) + Point.ToString();
		ResultRewardPoint_Revenge_.GetComponent<SpriteText>().Text = ( RevengePoint > 0 ? "+" : string.Empty ) + RevengePoint.ToString();
		ResultRewardPoint_WinStreak_.GetComponent<SpriteText>().Text = ( StreakPoint > 0 ? "+" : string.Empty ) + StreakPoint.ToString();
	}


	/// <summary>
	/// These setters only activate their own icon and never hide the others.
	/// </summary>
	public void SetHomeTeamWin(){
		HomeWinIcon.SetActive(true);
	}
	
	public void SetAwayTeamWin(){		
		AwayWinIcon.SetActive(true);
	}
	public void SetDraw(){
		DrawIcon.SetActive(true);
	}
	
}
