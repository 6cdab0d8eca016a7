/*
 * Queues purchase receipts for server verification one at a time and keeps up to five per user in
 * PlayerPrefs, so clear() can reload any that are still unverified. pushReceiptInfo adds a receipt
 * to the in-memory list and to a local slot. processNextOne then sends the newest queued receipt
 * and holds a 10-second lock that also shows the wait panel. The server's answer in
 * OnNetMsgAckVerifyReceipt, or a lock expiry counted down by update, removes the receipt and moves
 * on to the next one; on success the SDK is also asked to consume the product. clear() rebuilds
 * the queue from the stored slots and passes configured product IDs to the SDK.
 */
using System.Collections.Generic;
using UnityEngine;

internal class ReceiptInfo
{
    public eReceiptState eState;
    public string strProductID = string.Empty;
    public string strReceiptData = string.Empty;
    public string strExt = string.Empty;
    public string strPackageName = string.Empty;
}

public class ReceiptVerify
{
    /// <summary>
    /// Pending receipts in arrival order. processNextOne takes from the end, so the newest receipt
    /// is verified first.
    /// </summary>
    static List<ReceiptInfo> s_dicReceiptInfoMap = new List<ReceiptInfo>();

    /// <summary>
    /// Milliseconds left on the current verification. A value above 0 means a request is in flight,
    /// and processNextOne does nothing.
    /// </summary>
    static int s_nLockTm = 0;

    /// <summary>
    /// Number of PlayerPrefs slots (indices 0 to 4); also used as the "not found" and "no free
    /// slot" result.
    /// </summary>
    const byte c_byLocalRecordMax = 5;

    /// <summary>
    /// Receipt data of the request in flight. The server reply carries only a result byte, so this
    /// field is what ties the answer to a receipt.
    /// </summary>
    static string s_strProcingInfo = string.Empty;

    static public void update(float dt)
    {
        if (s_nLockTm > 0)
        {
            // Converts dt from seconds to milliseconds and truncates it. At dt = 0.016 the lock
            // drops by 16 per call, so 10000 expires after 625 calls.
            s_nLockTm -= (int)(dt * 1000);
            if (s_nLockTm <= 0)
            {
                // On expiry the receipt leaves the in-memory queue but keeps its PlayerPrefs slot,
                // so a later clear() reloads it.
                onProcessTimeout(s_strProcingInfo);
                processNextOne();
            }
        }
    }

    /// <summary>
    /// Linear search by exact receipt text; returns null when absent.
    /// </summary>
    static ReceiptInfo getReceiptInfo(string strReceiptData)
    {
        foreach (ReceiptInfo iptinfo in s_dicReceiptInfoMap)
        {
            if (iptinfo.strReceiptData == strReceiptData)
                return iptinfo;
        }
        return null;
    }

    static public void pushReceiptInfo(string strPackageName, string strProductID, string strReceiptData, string strExt)
    {
        // Null or empty receipt data is ignored entirely.
        if (string.IsNullOrEmpty(strReceiptData))
            return;
        ReceiptInfo iptinfo = getReceiptInfo(strReceiptData);
        // A receipt already queued is not added or saved twice, but processNextOne still runs, so
        // a duplicate push starts processing when nothing is in flight.
        if (iptinfo == null)
        {
            iptinfo = new ReceiptInfo();
            iptinfo.strReceiptData = strReceiptData;
            iptinfo.strExt = strExt;
            iptinfo.strProductID = strProductID;
            iptinfo.strPackageName = strPackageName;
            s_dicReceiptInfoMap.Add(iptinfo);
            saveLocalCatch(iptinfo);
        }
        processNextOne();
    }

    static void rmvReceiptInfo(string strReceiptData, bool rmvLocal = false)
    {
        ReceiptInfo iptinfo = getReceiptInfo(strReceiptData);
        if (iptinfo != null)
            s_dicReceiptInfoMap.Remove(iptinfo);
        // When the receipt is not queued, iptinfo is null and rmvLocalCatch returns without
        // touching PlayerPrefs.
        if (rmvLocal)
            rmvLocalCatch(iptinfo);
    }

    static public void clear()
    {
        // Unlocking first also hides the wait panel, so a following processNextOne can start at
        // once on the reloaded queue.
        UnLock();
        s_dicReceiptInfoMap.Clear();
        // Rebuilds the queue from all five stored slots for the current user. A slot counts only
        // if its ReceiptData key exists.
        for (byte i = 0; i < c_byLocalRecordMax; i++)
        {
            string rctDataKey = fmtVerifyReceiptStr(i, "ReceiptData");
            if (PlayerPrefs.HasKey(rctDataKey))
            {
                string pkgNameKey = fmtVerifyReceiptStr(i, "PackageName");
                string pIdKey = fmtVerifyReceiptStr(i, "ProductID");
                string extKey = fmtVerifyReceiptStr(i, "Ext");
                ReceiptInfo iptinfo = new ReceiptInfo();
                iptinfo.strPackageName = PlayerPrefs.GetString(pkgNameKey);
                iptinfo.strProductID = PlayerPrefs.GetString(pIdKey);
                iptinfo.strReceiptData = PlayerPrefs.GetString(rctDataKey);
                iptinfo.strExt = PlayerPrefs.GetString(extKey);
                s_dicReceiptInfoMap.Add(iptinfo);
            }
        }

        try
        {
            System.Text.StringBuilder sbPIds = new System.Text.StringBuilder(512);
            // Reads ProductID001 through ProductID029 from the parameter config, stopping at the
            // first missing key, and joins the values with a trailing "+": values A and B give
            // "A+B+".
            for (short iProId = 1; iProId < 30; ++iProId)
            {
                string ids = string.Format("ProductID{0:D3}", iProId);
                CData_ParameterConfig_Element valueProductID = CData_ParameterConfig.GetInstance().GetValue_ByIndex(ids);
                if (valueProductID.GetError())
                {
                    break;
                }
                sbPIds.Append(valueProductID.m_Value + "+");
            }
            if (sbPIds.Length > 0)
                SdkConector.SetSdkProductid(sbPIds.ToString());
        }
        catch (System.Exception ex)
        {
            // Exceptions from the config or the SDK are logged as warnings instead of propagating
            // out of clear().
            ILog.Warn(ex.Message);
        }
    }

    static void onProcessTimeout(string strReceiptData)
    {
        rmvReceiptInfo(strReceiptData);
        UnLock();
    }

    static void onProcessOk(string strReceiptData)
    {
        // The entry is fetched before removal because rmvReceiptInfo drops it from the list, and
        // its product ID is still needed for the consume call.
        ReceiptInfo iptinfo = getReceiptInfo(strReceiptData);
        rmvReceiptInfo(strReceiptData, true);
        UnLock();
        if (iptinfo != null)
        {
            // Consumption is requested only for receipts still in the queue.
            SdkConector.SdkGPPayconsumeAsync(iptinfo.strProductID);
        }
    }

    static void onProcessFailed(string strReceiptData)
    {
        // Handled like success for bookkeeping: the receipt is removed from memory and storage,
        // but no consume is requested.
        ReceiptInfo iptinfo = getReceiptInfo(strReceiptData);
        rmvReceiptInfo(strReceiptData, true);
        UnLock();
    }

    static public void processNextOne()
    {
        if (IsLock()) return;
        int nCount = s_dicReceiptInfoMap.Count;
        if (nCount < 1) return;

        // Takes the last entry, the most recently added receipt. It stays queued until an answer
        // or a timeout removes it.
        ReceiptInfo iptinfo = (ReceiptInfo)s_dicReceiptInfoMap[nCount - 1];
        s_strProcingInfo = iptinfo.strReceiptData;
        // The lock is set before the request goes out, so any push during the wait only queues.
        Lock(10000);

        CCSMsgRequestVerifyReceipt msgReqVerifyRt = new CCSMsgRequestVerifyReceipt();
        msgReqVerifyRt.strPackageName = iptinfo.strPackageName;
        msgReqVerifyRt.strExt = iptinfo.strExt;
        msgReqVerifyRt.strProductID = iptinfo.strProductID;
        msgReqVerifyRt.strReceiptData = iptinfo.strReceiptData;
        msgReqVerifyRt.ucDeviceType = (byte)SystemGlobal.s_DeviceType;

        ILog.Warn("yyjw request verify receipt :" + iptinfo.strReceiptData + " producid: " + iptinfo.strProductID + " ext: " + iptinfo.strExt);
        AppInvoker.CallServer(eMsgOperateType.eMsgOpType_RequestVerifyReceipt, msgReqVerifyRt);
    }

    /// <summary>
    /// cbResult 0 means verified; any other value counts as a failure. Either way, processing
    /// continues with the next queued receipt.
    /// </summary>
    static public void OnNetMsgAckVerifyReceipt(byte cbResult)
    {
        if (cbResult == 0)
        {
            onProcessOk(s_strProcingInfo);
        }
        else
        {
            onProcessFailed(s_strProcingInfo);
        }
        ILog.Warn("yyjw OnNetMsgAckVerifyReceipt :" + cbResult);
        processNextOne();
    }

    static void Lock(int nDur)
    {
        // Non-positive durations are ignored, leaving the lock state as it was.
        if (nDur < 1) return;
        s_nLockTm = nDur;
        Mgr.UI.Active(FrameID.UI_OprateWait);
    }

    static void UnLock()
    {
        s_nLockTm = 0;
        Mgr.UI.DeActive(FrameID.UI_OprateWait);
    }

    static bool IsLock()
    {
        return s_nLockTm > 0;
    }

    /// <summary>
    /// Builds a per-user PlayerPrefs key from the VerifyReceipt prefix, user ID, field name and
    /// slot, joined by underscores. For user 42, slot 3 that is &lt;prefix&gt;_42_ProductID_3.
    /// </summary>
    static string fmtVerifyReceiptStr(byte idx, string strType)
    {
        System.Text.StringBuilder sbRsts = new System.Text.StringBuilder(64);
        sbRsts.Append(JsonHashIDs.VerifyReceipt);
        sbRsts.Append("_");
        sbRsts.Append(UnitySystemConf.SystemData.uID.ToString());
        sbRsts.Append("_");
        sbRsts.Append(strType);
        sbRsts.Append("_");
        sbRsts.Append(idx.ToString());
        return sbRsts.ToString();
    }

    /// <summary>
    /// Returns the slot holding this receipt's data, or c_byLocalRecordMax if none does. unUseIndex
    /// receives the first slot without a ReceiptData key, or c_byLocalRecordMax when none was free.
    /// On an early match, unUseIndex reflects only the slots scanned so far.
    /// </summary>
    static private byte getReceiptInfoLocalIndex(ReceiptInfo iptinfo, ref byte unUseIndex)
    {
        unUseIndex = c_byLocalRecordMax;
        for (byte i = 0; i < c_byLocalRecordMax; i++)
        {
            string rctDataKey = fmtVerifyReceiptStr(i, "ReceiptData");
            if (PlayerPrefs.HasKey(rctDataKey))
            {
                string strRecardData = PlayerPrefs.GetString(rctDataKey);
                if (strRecardData == iptinfo.strReceiptData)
                {
                    return i;
                }
            }
            else if (unUseIndex == c_byLocalRecordMax)
            {
                unUseIndex = i;
            }

        }
        return c_byLocalRecordMax;
    }

    static private void saveLocalCatch(ReceiptInfo iptinfo)
    {
        if (iptinfo == null)
            return;
        byte unUseIndex = c_byLocalRecordMax;
        byte byRecordIndex = getReceiptInfoLocalIndex(iptinfo, ref unUseIndex);
        // A receipt already stored in some slot is not written again.
        if (byRecordIndex < c_byLocalRecordMax) return;

        ILog.Debug("saveLocal " + iptinfo.strReceiptData);
        // All four fields go under the same slot index so clear() can read them back together.
        string rctDataKey = fmtVerifyReceiptStr(unUseIndex, "ReceiptData");
        PlayerPrefs.SetString(rctDataKey, iptinfo.strReceiptData);
        string pkgNameKey = fmtVerifyReceiptStr(unUseIndex, "PackageName");
        PlayerPrefs.SetString(pkgNameKey, iptinfo.strPackageName);
        string pIdKey = fmtVerifyReceiptStr(unUseIndex, "ProductID");
        PlayerPrefs.SetString(pIdKey, iptinfo.strProductID);
        string extKey = fmtVerifyReceiptStr(unUseIndex, "Ext");
        PlayerPrefs.SetString(extKey, iptinfo.strExt);
    }

    static private void rmvLocalCatch(ReceiptInfo iptinfo)
    {
        if (iptinfo == null)
            return;
        byte unUseIndex = c_byLocalRecordMax;
        byte byRecordIndex = getReceiptInfoLocalIndex(iptinfo, ref unUseIndex);
        // Nothing is deleted when the receipt is not found in any slot.
        if (byRecordIndex >= c_byLocalRecordMax) return;

        ILog.Debug("rmvLocalCatch " + iptinfo.strReceiptData);
        string rctDataKey = fmtVerifyReceiptStr(byRecordIndex, "ReceiptData");
        PlayerPrefs.DeleteKey(rctDataKey);
        string pkgNameKey = fmtVerifyReceiptStr(byRecordIndex, "PackageName");
        PlayerPrefs.DeleteKey(pkgNameKey);
        string pIdKey = fmtVerifyReceiptStr(byRecordIndex, "ProductID");
        PlayerPrefs.DeleteKey(pIdKey);
        string extKey = fmtVerifyReceiptStr(byRecordIndex, "Ext");
        PlayerPrefs.DeleteKey(extKey);
    }

}
