/*
 * Pools inactive UI slot objects for the league schedule and rank lists, with one queue per
 * LEAGUE_SCHEDULE_CACHE_TYPE index. BuildLeagueScheduleCache pre-instantiates a fixed batch of
 * prefabs and parks them deactivated. GetSlotFromCache hands out a queued object reset to the
 * origin, or builds a new one when that queue is empty. DestroySlot returns an object to its queue
 * by moving it far off-screen instead of destroying it. The queues are the only shared state, so a
 * slot should go back to the queue of the type it was taken from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeagueCacheManager  {

    /// <summary>
    /// Indexed by (int)LEAGUE_SCHEDULE_CACHE_TYPE; each queue holds the slots not currently handed
    /// out.
    /// </summary>
    private Queue<GameObject>[] m_LeagueScheduleCacheList = null;

    /// <summary>
    /// Set to true for a type once BuildLeagueScheduleCache has filled that type's queue.
    /// </summary>
    private bool[] m_CreateLeagueScheduleCacheList = null;

    public LeagueCacheManager()
    {
        m_LeagueScheduleCacheList = new Queue<GameObject>[2];
        // Allocates one queue for each index from 0 through eLSCT_RANK, so Count and Enqueue in
        // the other methods never meet a null queue for these types.
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK + 1; i++)
            m_LeagueScheduleCacheList[i] = new Queue<GameObject>();

        m_CreateLeagueScheduleCacheList = new bool[2];
    }

    ~LeagueCacheManager()
    {
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK + 1; i++)
            m_LeagueScheduleCacheList[i] = null;

        m_LeagueScheduleCacheList = null;
    }


    /// <summary>
    /// Pre-fills the queue for type with 25 schedule slots or 50 rank slots. Each slot is
    /// instantiated from its Resources prefab, laid out with its matching UIInfo, queued and
    /// deactivated. A second call adds another full batch on top, and a type outside the two cases
    /// queues nothing but is still flagged.
    /// </summary>
    public void BuildLeagueScheduleCache(LEAGUE_SCHEDULE_CACHE_TYPE type)
    {
        GameObject goCacheSlot = null;
        UIAdjustTool adjust = new UIAdjustTool();

        switch (type)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
                {
                    for (int i = 0; i < 25; i++)
                    {
                        goCacheSlot = Object.Instantiate(Resources.Load("UI/ScheduleMatchInfo9")) as GameObject;
                        adjust.LoadUIInfoInObject("ScheduleMatchInfo9_UIInfo", goCacheSlot);

                        m_LeagueScheduleCacheList[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE].Enqueue(goCacheSlot);

                        // GetSlotFromCache does not reactivate pooled slots, so whoever takes one
                        // must call SetActive(true).
                        goCacheSlot.SetActive(false);
                    }
                }
                break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
                {
                    for (int i = 0; i < 50; i++)
                    {
                        goCacheSlot = Object.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;
                        adjust.LoadUIInfoInObject("RankPrefab_UIInfo", goCacheSlot);

                        m_LeagueScheduleCacheList[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK].Enqueue(goCacheSlot);

                        goCacheSlot.SetActive(false);
                    }
                }
                break;
        }

        m_CreateLeagueScheduleCacheList[(int)type] = true;
    }

    public void Initialize()
    {
    }

    public void Destroy()
    {
    }
     

    public GameObject GetSlotFromCache(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType)
    {
        GameObject output = null;

        if (m_LeagueScheduleCacheList[(int)SlotCacheType].Count > 0)
        {
            output = m_LeagueScheduleCacheList[(int)SlotCacheType].Dequeue();

            // Pooled slots are reset to the origin because DestroySlot parked them off-screen.
            output.transform.position = Vector3.zero;

            return output;
        }

        // With an empty queue, a fresh instance is built the same way as in
        // BuildLeagueScheduleCache but is not queued; it joins the pool only when passed to
        // DestroySlot. A type not listed here returns null.
        switch (SlotCacheType)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
                {
                    output = Object.Instantiate(Resources.Load("UI/ScheduleMatchInfo9")) as GameObject;
                    UIAdjustTool adjust = new UIAdjustTool();
                    adjust.LoadUIInfoInObject("ScheduleMatchInfo9_UIInfo", output);
                }
                break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
                {
                    output = Object.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;
                    UIAdjustTool adjust = new UIAdjustTool();
                    adjust.LoadUIInfoInObject("RankPrefab_UIInfo", output);
                }
                break;
        }

        return output;
    }

    /// <summary>
    /// The object stays active and is not destroyed; moving it to y = -30000 keeps it out of view
    /// until GetSlotFromCache resets its position.
    /// </summary>
    public void DestroySlot(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType, GameObject go)
    {
        go.transform.position = new Vector3(100.0f, -30000.0f, 0.0f);
        m_LeagueScheduleCacheList[(int)SlotCacheType].Enqueue(go);
    }

}
