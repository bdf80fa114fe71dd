/*
 * Caches the scene objects of a confirmation popup by name and exposes setters for its title,
 * description, warning and two button labels, plus show/hide and a visibility check. AttachUI has
 * to run first, because every other method dereferences the cached fields.
 */
using UnityEngine;

public class InitLeaguePopup
{
    public GameObject m_InitLeagueGroup;
    public GameObject m_InitLeague_Title;
    public GameObject m_InitLeague_Desc;
    public GameObject m_InitLeague_Warning;
    public GameObject m_InitLeague_OK;
    public GameObject m_InitLeague_Cancel;

    /// <summary>
    /// GameObject.Find only returns active objects, so this must run while the popup objects are
    /// active in the scene; any that are hidden or absent leave their field null.
    /// </summary>
    public void AttachUI()
    {
        m_InitLeagueGroup = GameObject.Find("InitLeagueGroup");
        m_InitLeague_Title = GameObject.Find("InitLeague_Title");
        m_InitLeague_Desc = GameObject.Find("InitLeague_Desc");
        m_InitLeague_Warning = GameObject.Find("InitLeague_Warning");
        m_InitLeague_OK = GameObject.Find("InitLeague_OK");
        m_InitLeague_Cancel = GameObject.Find("InitLeague_Cancle");
    }

    public bool IsShow()
    {
        return m_InitLeagueGroup.activeSelf;
    }

    public void ShowGroup(bool show)
    {
        m_InitLeagueGroup.SetActive(show);
    }

    public void SetTitle(string text)
    {
        m_InitLeague_Title.GetComponent<SpriteText>().Text = text;
    }

    public void SetDesc(string text)
    {
        m_InitLeague_Desc.GetComponent<SpriteText>().Text = text;
    }

    public void SetWarning(string text)
    {
        m_InitLeague_Warning.GetComponent<SpriteText>().Text = text;
    }

    public void SetOK(string text)
    {
        m_InitLeague_OK.GetComponent<UIButton>().Text = text;
    }

    public void SetCancel(string text)
    {
        m_InitLeague_Cancel.GetComponent<UIButton>().Text = text;
    }
}
