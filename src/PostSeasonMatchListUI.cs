/*
 * Runs a four-team post-season bracket display by caching scene objects and then switching their
 * enabled state, record text and tint for each stage. AttachUI looks up every object by name once
 * and disables all bracket pieces. Every other method works on those cached references, so
 * AttachUI must run first. Team slots 1 to 4 match the rank values the methods take: the SPO
 * pieces pair slots 3 and 4, the PO pieces pair slot 2 with whichever of 3 or 4 advances, and the
 * KS pieces pair slot 1 with whoever comes through PO. SetOn methods write the running series
 * record into the two slots in play. SetEnd methods clear every record and dim eliminated slots to
 * half alpha, and the record text comes from the common string table held by the level manager.
 */
using UnityEngine;

public class PostSeasonMatchListUI
{
	/// <summary>
	/// Root of the whole bracket. SetShowGroup toggles only this object, so the cached child
	/// references stay set while it is hidden.
	/// </summary>
	private GameObject m_MatchListGroup;

	/// <summary>
	/// KS pieces: backdrop, the two team entries and the up line. AttachUI disables all of them,
	/// and later stages turn them back on. Only SetEndPostSeason enables m_KSUpLine.
	/// </summary>
	private GameObject m_KSBack;

	private GameObject m_KSHighRankTeam;

	private GameObject m_KSLowRankTeam;

	private GameObject m_KSUpLine;

	/// <summary>
	/// PO pieces. The high entry is lit for the slot 2 team and the low entry for whichever of
	/// slots 3 or 4 came through SPO.
	/// </summary>
	private GameObject m_POBack;

	private GameObject m_POHighRankTeam;

	private GameObject m_POLowRankTeam;

	/// <summary>
	/// SPO pieces. The high entry is lit when the slot 3 team moves on, and the low entry when the
	/// slot 4 team does.
	/// </summary>
	private GameObject m_SPOBack;

	private GameObject m_SPOHighRankTeam;

	private GameObject m_SPOLowRankTeam;

	/// <summary>
	/// Per-slot logo, record text and record backdrop for slots 1 to 4. The logo's UIButton carries
	/// material and tint, and the record's SpriteText carries the score line.
	/// </summary>
	private GameObject m_1stTeamInfoLogo;

	private GameObject m_1stTeamInfoRecord;

	private GameObject m_1stTeamInfoRecordBack;

	private GameObject m_2ndTeamInfoLogo;

	private GameObject m_2ndTeamInfoRecord;

	private GameObject m_2ndTeamInfoRecordBack;

	private GameObject m_3ndTeamInfoLogo;

	private GameObject m_3ndTeamInfoRecord;

	private GameObject m_3ndTeamInfoRecordBack;

	private GameObject m_4ndTeamInfoLogo;

	private GameObject m_4ndTeamInfoRecord;

	private GameObject m_4ndTeamInfoRecordBack;

	/// <summary>
	/// Fields stay null until AttachUI runs, and every other public method dereferences them
	/// without checks.
	/// </summary>
	public PostSeasonMatchListUI()
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so every named object, including the record
	/// backdrops and the up line, must be active when this runs; otherwise a field stays null and
	/// the GetComponent calls below throw. The state methods deactivate the record backdrops, so a
	/// second call after any of them would not find those objects.
	/// </summary>
	public void AttachUI()
	{
		// Names must match the scene objects exactly, including the 3nd and 4nd spellings used
		// below.
		this.m_MatchListGroup = GameObject.Find("MatchListGroup");
		this.m_KSBack = GameObject.Find("KSBack");
		this.m_KSHighRankTeam = GameObject.Find("KSHighRankTeam");
		this.m_KSLowRankTeam = GameObject.Find("KSLowRankTeam");
		this.m_KSUpLine = GameObject.Find("KSUpLine");
		this.m_POBack = GameObject.Find("POBack");
		this.m_POHighRankTeam = GameObject.Find("POHighRankTeam");
		this.m_POLowRankTeam = GameObject.Find("POLowRankTeam");
		this.m_SPOBack = GameObject.Find("SPOBack");
		this.m_SPOHighRankTeam = GameObject.Find("SPOHighRankTeam");
		this.m_SPOLowRankTeam = GameObject.Find("SPOLowRankTeam");
		this.m_1stTeamInfoLogo = GameObject.Find("1stTeamLogo");
		this.m_1stTeamInfoRecord = GameObject.Find("1stTeamRecord");
		this.m_1stTeamInfoRecordBack = GameObject.Find("1stTeamRecordBack");
		this.m_2ndTeamInfoLogo = GameObject.Find("2ndTeamLogo");
		this.m_2ndTeamInfoRecord = GameObject.Find("2ndTeamRecord");
		this.m_2ndTeamInfoRecordBack = GameObject.Find("2ndTeamRecordBack");
		this.m_3ndTeamInfoLogo = GameObject.Find("3ndTeamLogo");
		this.m_3ndTeamInfoRecord = GameObject.Find("3ndTeamRecord");
		this.m_3ndTeamInfoRecordBack = GameObject.Find("3ndTeamRecordBack");
		this.m_4ndTeamInfoLogo = GameObject.Find("4ndTeamLogo");
		this.m_4ndTeamInfoRecord = GameObject.Find("4ndTeamRecord");
		this.m_4ndTeamInfoRecordBack = GameObject.Find("4ndTeamRecordBack");
		// Every bracket piece and record backdrop starts disabled. The state methods only ever set
		// controlIsEnabled to true, so each stage's picture is built up from this baseline and
		// nothing turns a piece back off.
		this.m_1stTeamInfoRecordBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_2ndTeamInfoRecordBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_3ndTeamInfoRecordBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_4ndTeamInfoRecordBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_KSBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_POBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_SPOBack.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_KSHighRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_KSUpLine.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
		this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = false;
	}

	/// <summary>
	/// Hides or shows the bracket as a whole without touching any piece's enabled state, text or
	/// tint.
	/// </summary>
	public void SetShowGroup(bool show)
	{
		this.m_MatchListGroup.SetActive(show);
	}

	/// <summary>
	/// Resources.Load returns null when nothing exists at the path, and the as-cast also yields
	/// null when the asset is not a Material; in either case SetMaterial receives null. The three
	/// setters that follow differ only in the slot they write.
	/// </summary>
	public void Set1stTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void Set2ndTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void Set3ndTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void Set4ndTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// Shows SPO in progress. The records in slots 1 and 2 are cleared and their backdrops hidden,
	/// and the score goes to slots 3 and 4. The counts are given from the high team's side, so slot
	/// 4 gets win and loss swapped while the draw count is shared.
	/// </summary>
	public void SetOnSemiPlayOffState(uint highTeam, uint lowTeam, int highTeamWin, int highTeamLose, int highTeamDraw)
	{
		this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_SPOBack.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		this.m_2ndTeamInfoRecordBack.SetActive(false);
		// Fetched on every call. The as-cast needs the table to be a BCommonStringTBL for the
		// GetString calls below to work.
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// The draw count picks the format. Example with win 3, lose 1, draw 0: slot 3 reads 3,
		// string 220071, a space, 1, string 220072, and slot 4 reads 1, string 220071, a space, 3,
		// string 220072.
		if (highTeamDraw == 0)
		{
			this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
			{
				highTeamWin,
				bcommonStringTBL.GetString(220071u),
				" ",
				highTeamLose,
				bcommonStringTBL.GetString(220072u)
			});
			this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
			{
				highTeamLose,
				bcommonStringTBL.GetString(220071u),
				" ",
				highTeamWin,
				bcommonStringTBL.GetString(220072u)
			});
		}
		else
		{
			// With draws, both slots also get a space, the draw count and string 220117. For win
			// 2, lose 1, draw 1, slot 3 reads 2, 1, 1 and slot 4 reads 1, 2, 1 in those positions.
			this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
			{
				highTeamWin,
				bcommonStringTBL.GetString(220071u),
				" ",
				highTeamLose,
				bcommonStringTBL.GetString(220072u),
				" ",
				highTeamDraw,
				bcommonStringTBL.GetString(220117u)
			});
			this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
			{
				highTeamLose,
				bcommonStringTBL.GetString(220071u),
				" ",
				highTeamWin,
				bcommonStringTBL.GetString(220072u),
				" ",
				highTeamDraw,
				bcommonStringTBL.GetString(220117u)
			});
		}
	}

	/// <summary>
	/// Shows PO in progress between slot 2 and lowTeamRank. Slot 1's record is cleared because it
	/// takes no part yet. Slot 2 gets the high team's counts, and the advancing slot gets the
	/// mirrored counts. For a rank other than 3 or 4, only the PO pieces are lit and slot 1 is
	/// cleared.
	/// </summary>
	public void SetOnPlayOffState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
	{
		this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_POBack.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// Rank 3 came through SPO. Light its SPO high entry, and clear and dim slot 4 as
		// eliminated.
		if (lowTeamRank == 3)
		{
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_4ndTeamInfoRecordBack.SetActive(false);
			// A white tint with alpha 0.5 marks a slot as out. Only SetEndPlayOffState and
			// SetEndKoreanSeriesState set alpha back to 1.
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			if (highTeamDraw == 0)
			{
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u)
				});
				this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u)
				});
			}
			else
			{
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
				this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
			}
		}
		else if (lowTeamRank == 4)
		{
			// Rank 4 came through SPO. This branch mirrors the one above: it lights the SPO low
			// entry, dims slot 3 and writes the challenger's record to slot 4.
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_3ndTeamInfoRecordBack.SetActive(false);
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			if (highTeamDraw == 0)
			{
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u)
				});
				this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u)
				});
			}
			else
			{
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
				this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
			}
		}
	}

	/// <summary>
	/// Shows KS in progress between slot 1 and lowTeamRank, which may be 2, 3 or 4. Besides the KS
	/// pieces, it lights the PO and SPO entries on the path that team took and dims the other two
	/// slots. Slot 1 gets the high team's counts and the challenger's slot gets the mirrored ones.
	/// A rank outside 2 to 4 lights only the KS pieces.
	/// </summary>
	public void SetOnKoreanSeriesState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
	{
		this.m_KSHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_KSBack.GetComponent<UIButton>().controlIsEnabled = true;
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if (lowTeamRank == 2)
		{
			// Rank 2 reached KS through PO alone, so only the PO high entry is lit and both SPO
			// slots are dimmed.
			this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_3ndTeamInfoRecordBack.SetActive(false);
			this.m_4ndTeamInfoRecordBack.SetActive(false);
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			if (highTeamDraw == 0)
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u)
				});
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u)
				});
			}
			else
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
				this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
			}
		}
		else if (lowTeamRank == 3)
		{
			// Rank 3 came through SPO high and then PO low. Slots 2 and 4 are cleared and dimmed.
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_2ndTeamInfoRecordBack.SetActive(false);
			this.m_4ndTeamInfoRecordBack.SetActive(false);
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			if (highTeamDraw == 0)
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u)
				});
				this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u)
				});
			}
			else
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
				this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
			}
		}
		else if (lowTeamRank == 4)
		{
			// Rank 4 came through SPO low and then PO low. Slots 2 and 3 are cleared and dimmed.
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
			this.m_2ndTeamInfoRecordBack.SetActive(false);
			this.m_3ndTeamInfoRecordBack.SetActive(false);
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			if (highTeamDraw == 0)
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u)
				});
				this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u)
				});
			}
			else
			{
				this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamWin,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamLose,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
				this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Concat(new object[]
				{
					highTeamLose,
					bcommonStringTBL.GetString(220071u),
					" ",
					highTeamWin,
					bcommonStringTBL.GetString(220072u),
					" ",
					highTeamDraw,
					bcommonStringTBL.GetString(220117u)
				});
			}
		}
	}

	/// <summary>
	/// Marks SPO as finished. All four records are cleared and their backdrops hidden, and both PO
	/// entries are lit. winTeamRank picks which SPO entry lights and which of slots 3 and 4 is
	/// dimmed. A value other than 3 or 4 leaves SPO unlit and no slot dimmed.
	/// </summary>
	public void SetEndSemiPlayOffState(int winTeamRank, int loseTeamRank)
	{
		this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		this.m_2ndTeamInfoRecordBack.SetActive(false);
		this.m_3ndTeamInfoRecordBack.SetActive(false);
		this.m_4ndTeamInfoRecordBack.SetActive(false);
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if (winTeamRank == 3)
		{
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
		else if (winTeamRank == 4)
		{
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
	}

	/// <summary>
	/// Marks PO as finished. The PO high entry is always lit. myTeamRank 3 or 4 also lights the PO
	/// low entry and that team's SPO entry. Example: 4 lights PO high, PO low and SPO low, leaving
	/// only slot 3 at half alpha. Any other value leaves just PO high lit, with slots 3 and 4
	/// dimmed.
	/// </summary>
	public void SetEndPlayOffState(int myTeamRank)
	{
		this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		this.m_2ndTeamInfoRecordBack.SetActive(false);
		this.m_3ndTeamInfoRecordBack.SetActive(false);
		this.m_4ndTeamInfoRecordBack.SetActive(false);
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		// All four tints are reset before the branch, so the result does not depend on which SetOn
		// or SetEnd call ran before.
		this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if (myTeamRank == 3)
		{
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		}
		else if (myTeamRank == 4)
		{
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		}
	}

	/// <summary>
	/// Marks KS as finished. Slot 1 is set to full alpha and the others to half, and KS high is
	/// always lit. myTeamRank 2, 3 or 4 also lights KS low plus the PO and SPO entries on that
	/// team's path, and restores its slot to full. Example: 3 lights KS high, KS low, PO low and
	/// SPO high, leaving slots 2 and 4 at half alpha.
	/// </summary>
	public void SetEndKoreanSeriesState(int myTeamRank)
	{
		this.m_KSHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		this.m_2ndTeamInfoRecordBack.SetActive(false);
		this.m_3ndTeamInfoRecordBack.SetActive(false);
		this.m_4ndTeamInfoRecordBack.SetActive(false);
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if (myTeamRank == 2)
		{
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		}
		else if (myTeamRank == 3)
		{
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		}
		else if (myTeamRank == 4)
		{
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 1f));
		}
	}

	/// <summary>
	/// Final picture. The up line is shown and lit, all records are cleared, and champTeamRank
	/// picks which path to light and which three slots to dim. Unlike the other SetEnd methods, it
	/// never sets the champion's own tint, so that slot keeps whatever an earlier call left. A rank
	/// outside 1 to 4 only shows the up line and clears the records.
	/// </summary>
	public void SetEndPostSeason(int champTeamRank)
	{
		// SetActive(true) shows the up line even if it was deactivated after AttachUI cached it.
		this.m_KSUpLine.SetActive(true);
		this.m_KSUpLine.GetComponent<UIButton>().controlIsEnabled = true;
		this.m_1stTeamInfoRecordBack.SetActive(false);
		this.m_2ndTeamInfoRecordBack.SetActive(false);
		this.m_3ndTeamInfoRecordBack.SetActive(false);
		this.m_4ndTeamInfoRecordBack.SetActive(false);
		this.m_1stTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_2ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_3ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		this.m_4ndTeamInfoRecord.GetComponent<SpriteText>().Text = string.Empty;
		if (champTeamRank == 1)
		{
			// Rank 1 waited for KS, so only the KS high entry lights and every other slot is
			// dimmed.
			this.m_KSHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
		else if (champTeamRank == 2)
		{
			// Rank 2 reached KS through PO high, so the path lights KS low and PO high.
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
		else if (champTeamRank == 3)
		{
			// Rank 3 reached KS through SPO high and PO low, so all three entries on that path are
			// lit.
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOHighRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_4ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
		else if (champTeamRank == 4)
		{
			// Rank 4 reached KS through SPO low and PO low, so all three entries on that path are
			// lit and slots 1 to 3 are dimmed.
			this.m_KSLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_POLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_SPOLowRankTeam.GetComponent<UIButton>().controlIsEnabled = true;
			this.m_1stTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_2ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
			this.m_3ndTeamInfoLogo.GetComponent<UIButton>().SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
	}
}
