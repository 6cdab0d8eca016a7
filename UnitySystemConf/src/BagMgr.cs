/*
 * Credits award items to shared state in SystemData. AddItem first offers each award to AddMoney,
 * which adds currency IDs to their own SystemData counters and may refresh a resource-bar field.
 * Any ID that AddMoney rejects is counted in the m_BagData dictionary instead. IsMoney checks the
 * same ID list without changing anything, so the two switches must stay in step.
 */
using System.Collections.Generic;
using UnitySystemConf;

public class BagMgr
{
    /// <summary>
    /// Created on the first GetInstance call and reused afterwards, so every caller shares one
    /// instance.
    /// </summary>
    static BagMgr m_Instance = null;

    public static BagMgr GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BagMgr();
        }
        return m_Instance;
    }

    /// <summary>
    /// Returns true when uiItemID is a currency ID (50–56, 58, 60–64) and its amount has been
    /// added; false leaves all state untouched. Only IDs 50, 51, 52, 54, 63 and 64 refresh the
    /// resource bar, and only when bPlayEff is true; the other cases update silently.
    /// </summary>
    public bool AddMoney(AwardItemInfo itemInfo, bool bPlayEff = false)
    {
        switch (itemInfo.uiItemID)
        {
            case 50:
                SystemData.m_uiDamond += (int)itemInfo.uiItemNum;
                if (bPlayEff)
                {
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
                }
                return true;
            case 51:
                SystemData.m_uiGold += (int)itemInfo.uiItemNum;
                if (bPlayEff)
                {
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
                }
                return true;

            case 52:
                SystemData.m_ucFatigue += ((int)itemInfo.uiItemNum);
                if (bPlayEff)
                {
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetFatigue();
                }
                return true;
			case 53:
				SystemData.m_uiArenaGold += ((int)itemInfo.uiItemNum);
			    return true;
			case 54:
				SystemData.m_uiCursadeGold += ((int)itemInfo.uiItemNum);
				if (bPlayEff)
				{
					Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetSpringHuntCoin();
				}
				return true;
			case 55:
				SystemData.m_uiMedalGold += ((int)itemInfo.uiItemNum);
			    return true;
            case 56:
                SystemData.m_HunterMoney += ((int)itemInfo.uiItemNum);
                return true;

            case 58:
                SystemData.m_iKingMedal += ((int)itemInfo.uiItemNum);
                return true;

            case 60:
                SystemData.m_iHolidayMoney1 += ((int)itemInfo.uiItemNum);
                return true;

            case 61:
                SystemData.m_iHolidayMoney2 += ((int)itemInfo.uiItemNum);
                return true;

            case 62:
                SystemData.m_iUnionMoney += ((int)itemInfo.uiItemNum);
                return true;

	        case 63: //晶石
		        // Unlike the int cases above, the two equipment-shop counters add the amount cast
		        // to uint.
		        SystemData.m_uiEquipMoney1 += (uint)itemInfo.uiItemNum;
		        if (bPlayEff)
		        {
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();					
		        }
		    return true;
	        case 64: //宝石
		        SystemData.m_uiEquipMoney2 += (uint)itemInfo.uiItemNum;
		        if (bPlayEff)
		        {
			        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
		        }
		    return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Each award goes to the single-item overload with bPlayEff defaulting to true, so currency
    /// awards refresh the bar where AddMoney supports it.
    /// </summary>
    public void AddItem(List<AwardItemInfo> lItemInfo)
    {
        foreach (AwardItemInfo temp in lItemInfo)
        {
            AddItem(temp);
        }
    }

    /// <summary>
    /// Currency IDs stop after AddMoney; other IDs accumulate in m_BagData. Example: with
    /// m_BagData[1001] = 2, an award of ID 1001 count 3 leaves 5; if no entry exists, one is
    /// created with 3.
    /// </summary>
    public void AddItem(AwardItemInfo itemInfo, bool bPlayEff = true)
    {
        bool bMoney = AddMoney(itemInfo, bPlayEff);
        if (bMoney)
        {
            return;
        }

        if (SystemData.m_BagData.ContainsKey((int)itemInfo.uiItemID))
        {
            SystemData.m_BagData[(int)itemInfo.uiItemID] = SystemData.m_BagData[(int)itemInfo.uiItemID] + (int)itemInfo.uiItemNum;
        }
        else
        {
            SystemData.m_BagData.Add((int)itemInfo.uiItemID, (int)itemInfo.uiItemNum);
        }
    }

    /// <summary>
    /// Must match AddMoney's IDs exactly; an ID true here but rejected there would be stored in
    /// m_BagData instead.
    /// </summary>
    public bool IsMoney(int itemID)
    {
        switch (itemID)
        {
            case 50:
                return true;
            case 51:
                return true;

            case 52:
                return true;
            case 53:
                return true;
            case 54:
                return true;

            case 55:
                return true;
            case 56:
	            return true;
            case 58:
	            return true;

            case 60:
                return true;

            case 61:
                return true;
	        case 62:
		        return true;
	        case 63: //晶石
		        return true;
	        case 64: //宝石
		        return true;
            default:
                return false;
        }
    }
}
