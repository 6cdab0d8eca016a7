/*
 * Keeps the player's owned pets in a map keyed by pet ID and resolves which CData_Pet row applies
 * to each one. InitSummonInfo rebuilds the map from a server reply, records the current pet and
 * its level in shared state, and caches the resolved row in _curCfg. Pet(int) picks that row from
 * whether the pet is owned and from the quality of the heroes it needs. The remaining methods send
 * pet requests to the server or read the map.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeadSummon
{
    static private LeadSummon _sington;
    /// <summary>
    /// Replaced as a whole by InitSummonInfo; a pet counts as owned only while its ID is a key
    /// here.
    /// </summary>
    public Dictionary<int, CCSMsgResponsePetInfo.PetInfo> m_SummonInfo = new Dictionary<int, CCSMsgResponsePetInfo.PetInfo>();
    public CData_Pet_Element _curCfg;

    public LeadSummon ()
	{

    }
    static public LeadSummon Instance()
    {
        if (_sington == null)
        {
            _sington = new LeadSummon();
        }
        return _sington;
    }

    public CData_Pet_Element Pet(int sumId, int lv)
    {
        return CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(sumId, lv);
    }

    public CData_Pet_Element Pet(int sumId)
    {
        Dictionary<int, CData_Pet_Element> list = CData_Pet.GetInstance().GetValue_ByPetID(sumId);
        CData_Pet_Element result = new CData_Pet_Element();
        if (list.Count <= 0)//list[sumId]这样写不能保证DictionaryKey是有序的而且开头是否是1
        {
            if (sumId > 0)
            {
                ILog.WarnFormat("cannot find id=< {0} >Summon", sumId);
            }
            return result;
        }
        // Key 1 must exist once the list is non-empty, or the indexer throws KeyNotFoundException.
        CData_Pet_Element first = list[1] ;
        int targetQualityvalue = 0;
        if (!m_SummonInfo.ContainsKey(sumId))
        {
            return first;
        }

        // The target adds each needed hero's quality divided by ten in integer division: qualities
        // 35 and 42 give 3 + 4 = 7.
        foreach (int meroid in first.m_NeedHero)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(meroid))
            {
                targetQualityvalue += UnitySystemConf.SystemData.m_heroInfos[meroid].m_heroQuality / 10;
            }
            else
            {
                Debug.Log("初始化圣徒信息错误！！！");
                return first;
            }
        }
        
        // Picks the first row in enumeration order whose m_HeroQualityValue reaches the target, or
        // else the last row: with values 0, 5 and 10 and a target of 7, the third row wins.
        foreach (CData_Pet_Element value in list.Values)
        {
            result = value;
            if (value.m_HeroQualityValue >= targetQualityvalue)
            {
                break;
            }
        }
        return result;
    }

    public void ChangeSummon(int sumId)
    {
        _curCfg = Pet(sumId);
    }

    public bool GetPetActive(int summonId)
    {
        return m_SummonInfo.ContainsKey(summonId);
    }

    public void SendChangeSummon(int id)
    {
        C2SMsgReqSetPet pkg = new C2SMsgReqSetPet();
        // The cast keeps only the low eight bits, so 257 would be sent as 1.
        pkg.m_ucPetID = (byte)id;
        object[] param = new object[] { pkg };
        AppInvoker.CallServer((short)ProtoIndex.CS_MSG_REQUEST_SETPET, param);
    }

    public int GetSummonLv(int sumId)
    {
        int result = 0;
        if (m_SummonInfo.ContainsKey(sumId))
        {
            result = m_SummonInfo[sumId].m_ucPetLevel;
        }
         
        return result;
    }

    public void CallSummonInfo()
    {
        CSMsgRequestPetInfo pkg = new CSMsgRequestPetInfo();
        object[] param = new object[]{ pkg };
        AppInvoker.CallServer((short)ProtoIndex.CS_MSG_REQUEST_PETINFO, param);
    }

    public void InitSummonInfo(CCSMsgResponsePetInfo data)
    {
        StaticMethod.SetCurPetID(data.m_ucPet);
        // Add throws ArgumentException if the reply lists the same pet ID twice.
        m_SummonInfo = new Dictionary<int,CCSMsgResponsePetInfo.PetInfo>();
        for (int i = 0; i < data.m_vecPet.Length; i++)
        {
            m_SummonInfo.Add(data.m_vecPet[i].m_ucPetID, data.m_vecPet[i]);
        }
        // Reset first so the level stays 0 when the current pet is missing from the reply.
        UnitySystemConf.SystemData.m_ucPetLv = 0;
        if (m_SummonInfo.ContainsKey(StaticMethod.GetCurPetID()))
        {
            UnitySystemConf.SystemData.m_ucPetLv = m_SummonInfo[StaticMethod.GetCurPetID()].m_ucPetLevel;
        }
        if (StaticMethod.GetCurPetID() != 0)
        {
            // Goes through the singleton, so _curCfg is set on it rather than on this instance.
            _sington.ChangeSummon(StaticMethod.GetCurPetID());
        }
    }

    public int SummonMaxLv()
    {
        int result = 0;
        // Result stays 0 when no pets are owned.
        foreach (KeyValuePair<int,CCSMsgResponsePetInfo.PetInfo> info in m_SummonInfo)
        {
            int targetLv = info.Value.m_ucPetLevel;
            if (result < targetLv)
            {
                result = targetLv;
            }
        }
        return result;
    }
}
