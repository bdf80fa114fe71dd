/*
 * Backs an item-use confirmation popup. AttachUI caches its group, labels and OK, Buy and Cancel
 * buttons by name, and the other methods set their text, show or hide the group, enable the OK
 * button and show the Buy button. AttachUI must run first, because every other method dereferences
 * these fields.
 */
using UnityEngine;

public class UseItemPopup
{
    public GameObject m_UseItemGroup;
    public GameObject m_UseItem_Title;
    public GameObject m_UseItem_Desc;
    public GameObject m_UseItem_Warning;
    public GameObject m_UseItem_ItemName;
    public GameObject m_UseItem_ItemCount;
    public GameObject m_UseItem_OK;
    public GameObject m_UseItem_Buy;
    public GameObject m_UseItem_Cancel;

    /// <summary>
    /// GameObject.Find ignores inactive objects, so the popup and the Buy button must be active
    /// when this runs; hiding either beforehand leaves its field null.
    /// </summary>
    public void AttachUI()
    {
        m_UseItemGroup = GameObject.Find("UseItemGroup");
        m_UseItem_Title = GameObject.Find("UseItem_Title");
        m_UseItem_Desc = GameObject.Find("UseItem_Desc");
        m_UseItem_Warning = GameObject.Find("UseItem_Warning");
        m_UseItem_ItemName = GameObject.Find("UseItem_ItemName");
        m_UseItem_ItemCount = GameObject.Find("UseItem_ItemCount");
        m_UseItem_OK = GameObject.Find("UseItem_OK");
        m_UseItem_Buy = GameObject.Find("UseItem_Buy");
        m_UseItem_Cancel = GameObject.Find("UseItem_Cancle");
    }

    /// <summary>
    /// activeSelf reports only the group's own flag, so this can return true while an inactive
    /// parent still keeps the popup off screen.
    /// </summary>
    public bool IsShow()
    {
        return m_UseItemGroup.activeSelf;
    }

    public void ShowGroup(bool show)
    {
        m_UseItemGroup.SetActive(show);
    }

    public void SetTitle(string text)
    {
        m_UseItem_Title.GetComponent<SpriteText>().Text = text;
    }

    public void SetDesc(string text)
    {
        m_UseItem_Desc.GetComponent<SpriteText>().Text = text;
    }

    public void SetWarning(string text)
    {
        m_UseItem_Warning.GetComponent<SpriteText>().Text = text;
    }

    public void SetItemOKName(string text)
    {
        m_UseItem_OK.GetComponent<UIButton>().Text = text;
    }

    public void SetItemCancelName(string text)
    {
        m_UseItem_Cancel.GetComponent<UIButton>().Text = text;
    }

    public void SetItemBuyName(string text)
    {
        m_UseItem_Buy.GetComponent<UIButton>().Text = text;
    }

    public void SetItemName(string text)
    {
        m_UseItem_ItemName.GetComponent<SpriteText>().Text = text;
    }

    public void SetItemCount(string text)
    {
        m_UseItem_ItemCount.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// Only flips the button's controlIsEnabled flag; the button is not hidden either way.
    /// </summary>
    public void SetEnableOKButton(bool enable)
    {
        m_UseItem_OK.GetComponent<UIButton>().controlIsEnabled = enable;
    }

    public void ShowItemBuyButton(bool show)
    {
        m_UseItem_Buy.SetActive(show);
    }
}
