/*
 * Collects mail entries in an in-memory list that callers fill one at a time and read back.
 */
using System.Collections.Generic;

public class MailDesc
{
    public uint            MailID;
    public byte            MailType;
    public int             SenderKey;
    public string          SenderName;
    public bool            isRecvItem;
    public byte            ItemType;
    public uint            ItemCode;
    public string          Contents;
    public ushort          usRemainHour;
    public int             nItemCount;
}

public class MailBoxManager
{
    List<MailDesc> m_MailList;

    public MailBoxManager() {}

    /// <summary>
    /// Must run before AddMailData or GetList, which use the list it creates; calling it again
    /// discards earlier mail.
    /// </summary>
    public bool Initialize()
    {
        m_MailList = new List<MailDesc>();

        return true;
    }

    /// <summary>
    /// Duplicates are kept.
    /// </summary>
    public bool AddMailData(MailDesc desc)
    {
        m_MailList.Add(desc);

        return true;
    }

    /// <summary>
    /// Returns the stored list itself, so callers' changes affect the manager.
    /// </summary>
    public List<MailDesc> GetList()
    {
        return m_MailList;
    }
}
