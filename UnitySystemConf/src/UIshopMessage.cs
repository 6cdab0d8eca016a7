/*
 * Receives shop and achievement-shop messages from the server, keeps the shared shop state up to
 * date, and passes each update to the matching shop panels. It also sends requests to open a shop.
 * One lazily created instance is returned by GetInstance.
 */
using UnityEngine;

public class UishopMessage
{
    private static UishopMessage instance;

    public static UishopMessage GetInstance()
    {
        if (instance == null)
        {
            instance = new UishopMessage();
        }
        return instance;
    }
    /// <summary>
    ///  商店道具信息
    /// </summary>
    public void ShopInfo_ReceiveEvent(ShopReceiveWrap shopInfo)
    {
        if (SystemGlobal.ShopData.ContainsKey(shopInfo.m_ucShopID))
        {
            // A reply with no items keeps the cached shop data. A shop ID seen for the first time
            // is stored even when its reply is empty.
            if (shopInfo.m_vecShopItem.Length > 0)
            {
                SystemGlobal.ShopData[shopInfo.m_ucShopID] = shopInfo;
            }
        }
        else
        {
            SystemGlobal.ShopData.Add(shopInfo.m_ucShopID, shopInfo);
        }
        // The refresh time is recorded as server time on every reply, including an empty one.
        if (SystemGlobal.ShopLastRefreshTime.ContainsKey(shopInfo.m_ucShopID))
        {
            SystemGlobal.ShopLastRefreshTime[shopInfo.m_ucShopID] = CTools.Instance().GetSeverTime();
        }
        else
        {
            uint time = CTools.Instance().GetSeverTime();
            SystemGlobal.ShopLastRefreshTime.Add(shopInfo.m_ucShopID, time);
        }

        OnShopInfoReceived(shopInfo);
    }

    public void OnShopInfoReceived(ShopReceiveWrap shopInfo)
    {
        byte ucShopID = shopInfo.m_ucShopID;
        switch (ucShopID)
        {
            // Shop ID 8 is routed to the union shop panel; every other ID goes to the general shop
            // panel.
            case 8://公会商店
                Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).OnShopDataReceived(shopInfo);
                break;
            default:
                Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).OnShopInfoReceived(shopInfo);
                break;
        }
    }
    /// <summary>
    ///  发送购买物品信息
    /// </summary>
    public void SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType m_type, byte shopID)
    {
        // The request type enum is sent as a byte beside the shop ID.
        C2SMsgOpenPlayerShop_Req c2sOpen = new C2SMsgOpenPlayerShop_Req();
        c2sOpen.m_ucShopID = shopID;
        c2sOpen.m_ucType = (byte)m_type;

        object[] objs = new object[] { c2sOpen };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_PLAYERSHOPITEM, objs);
    }
    /// <summary>
    /// 成就商店物品信息
    /// </summary>
    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem buyInfo)
    {
        // Passes the stored flag bytes and m_Num to SetFlagStateForByteArray and keeps the array
        // it returns.
        UnitySystemConf.SystemData.m_AchevementItemsInfo = CTools.Instance().SetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, buyInfo.m_Num);
        OnAchievementInfoReceived(buyInfo);
    }

    public void OnAchievementInfoReceived(S2CMsgResBuyAchieveShopItem buyInfo)
    {
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).AchevementItemsInfo_ReceiveEvent(buyInfo);
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).AchevementItemsInfo_ReceiveEvent(buyInfo);
        // The union-build red point is refreshed only while that panel is active.
        if (Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).Actived) Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).RefreshUnionShopRedPoint();
    }
}
