using UnityEngine;
/// <summary>
/// 红点系统
/// </summary>
public class CRedPointSystem
{
    /// <summary>
    /// 好友模块是否有红点
    /// </summary>
    /// <returns></returns>
    public static bool BeRedByFriends()
    {
        if (BeRedByFriendList())
        {
            return true;
        }
        if (BeRedByAddFriend())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 好友列表是否有红点
    /// </summary>
    /// <returns></returns>
    public static bool BeRedByFriendList()
    {
        var list = CFriendSystem.Instance.m_vecPlayerFriendsList;
        foreach (var item in list)
        {
            // A new message, offline messages, or stamina waiting to be collected raises the red point.
            if (item.m_bNewMsg == true || item.m_ucHasOfflineMsg != (byte)(CTypeEnum.EnumFriendFatigueRecv.eFFRecv_notany)|| item.m_ucRecvFatigue == (byte)(CTypeEnum.EnumFriendFatigueRecv.eFFRecv_notget))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 申请添加好友是否有红点
    /// </summary>
    /// <returns></returns>
    public static bool BeRedByAddFriend()
    {
        // Any pending request, even one, shows the red point.
        if (CFriendSystem.Instance.m_addFriendsList.Count > 0) return true;
        return false;
    }
   
}

/// <summary>
/// These enum values must match the raw bytes stored in the fatigue fields of friend entries.
/// </summary>
public class CTypeEnum
{
    public enum EnumFriendFatigueSend
    {
        eFFSend_noyet = 0, //没赠送
        eFFSend_already = 1, //已经赠送
    };
    public enum EnumFriendFatigueRecv
    {
        eFFRecv_notany = 0, //无
        eFFRecv_notget = 1, //未领取
        eFFRecv_get = 2, //已领取
    };
}
