/*
 * Moves received messages to game handlers and tracks per-message acknowledgement timeouts. Resg
 * first handles a pending reconnect flag, then pops up to ten queued messages, dispatches each
 * through DisPatch.DisPatchRet and clears any wait registered for that message kind. The static
 * wait table is filled by AddMsgWaitAck, armed by BeginWaitAck and advanced by UpdateWaitTm with
 * Time.deltaTime, so UpdateWaitTm must run once per frame for the 15-second limit to mean seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ReceiveMessage
{
    const float c_WaitTimeOutMax = 15.0f;
    public static bool m_bVersionInvalid = false;

    class stWaitAckMsg
    {
        public bool isWaiting;
        public float fWaitforTm;
        public OnWaitMsgAckTimeOut delgTimeOut;
    }

    static Dictionary<MessageKind, stWaitAckMsg> s_MsgWaitAck;
    /// <summary>
    /// Registers an idle wait entry; if the kind is already registered, it only stops that wait and
    /// keeps the old callback.
    /// </summary>
    public static void AddMsgWaitAck(MessageKind ackid, OnWaitMsgAckTimeOut callback)
    {
        if (s_MsgWaitAck == null)
        {
            s_MsgWaitAck = new Dictionary<MessageKind, stWaitAckMsg>();
        }

        if (s_MsgWaitAck.ContainsKey(ackid))
        {
            cancelWait(ackid);

            return;
        }

        stWaitAckMsg newItem = new stWaitAckMsg();
        newItem.isWaiting = false;
        newItem.fWaitforTm = 0.0f;
        newItem.delgTimeOut = callback;
        s_MsgWaitAck.Add(ackid, newItem);
    }


    /// <summary>
    /// Adds the frame time to each armed wait; the first to reach 15 seconds is stopped and its
    /// kind returned as a ushort. At most one timeout is reported per call, and 0 means none.
    /// </summary>
    public static ushort UpdateWaitTm()
    {
        if (s_MsgWaitAck == null)
        {
            return 0;
        }

        foreach (KeyValuePair<MessageKind, stWaitAckMsg> item in s_MsgWaitAck)
        {
            if (!item.Value.isWaiting)
            {
                continue;
            }

            item.Value.fWaitforTm += Time.deltaTime;
            if (item.Value.fWaitforTm >= c_WaitTimeOutMax)
            {
                cancelWait(item.Key);

                return (ushort)item.Key;
            }
        }

        return 0;
    }


    /// <summary>
    /// Does nothing for kinds not registered through AddMsgWaitAck; otherwise restarts the timer
    /// from zero.
    /// </summary>
    public static void BeginWaitAck(MessageKind msgid)
    {
        if (s_MsgWaitAck == null || !s_MsgWaitAck.ContainsKey(msgid))
        {
            return;
        }

        s_MsgWaitAck[msgid].isWaiting = true;
        s_MsgWaitAck[msgid].fWaitforTm = 0.0f;
    }

    static void cancelWait(MessageKind msgid)
    {
        if (s_MsgWaitAck == null || !s_MsgWaitAck.ContainsKey(msgid))
        {
            return;
        }

        s_MsgWaitAck[msgid].isWaiting = false;
    }

    static void OnRecvMsg(MessageKind msgid)
    {
        cancelWait(msgid);
    }

    public void Resg()
    {
        if (m_bVersionInvalid)
        {
            return;
        }
        // A pending reconnect consumes the flag and skips dispatch for this call. Outside the
        // login scene and when not already reconnecting, an over-time session sets isFirstSw to
        // BLOGIC_LGOUT; otherwise the CD window is closed if open and the reconnection frame is
        // shown.
        if (UnitySystemConf.GameBaseAll.m_bStartReconnect)
        {
            UnitySystemConf.GameBaseAll.m_bStartReconnect = false;
            if (!UnitySystemConf.GameBaseAll.m_bIsReconnect && UISceneLoading.Instance.m_SceneType != SceneType.login)
            {
                if (GameAllEx.Instance.IsOverTime() || UISceneLoading.Instance.m_SceneType == SceneType.login)
                {
                    GameAllEx.Instance.isFirstSw = UnitySystemConf.GameBaseAll.BLOGIC_LGOUT;
                }
                else
                {
                    if(Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).actived)
                    {
                        Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).Close();
                    }
                    Mgr.UI.Active(FrameID.FRAME_RECONNECTION, null, true, eUIPrioType.Prio_Default);
                }
            }
            return;
        }

        // Caps dispatch at ten messages per call and leaves the rest in the queue for later calls.
        int nDispatchNumOneFrame = 10;
        GameAllEx gameEx = GameAllEx.Instance;
        CTools tools = CTools.Instance();
        for (int i = 0; i < nDispatchNumOneFrame; i++)
        {
            UnitySystemConf.ReturnMsg msgItem = null;
            lock (UnitySystemConf.SystemData.m_msgQueue)//锁上
            {
                // Only the Pop holds the lock; decoding and handling run outside it.
                msgItem = UnitySystemConf.SystemData.m_msgQueue.Pop();
            }
            if (msgItem == null)
            {
                return;
            }

            gameEx.IsCanUnLock((MessageKind)msgItem.messageid);
            gameEx.CurOutTime = tools.GenerateTimeStamp_Int64(DateTime.Now);
            Packet packTemp = new Packet(msgItem.bt);
            DisPatch.DisPatchRet((MessageKind)msgItem.messageid, packTemp);
            // The wait is cleared after the handler runs, so a wait the handler arms for the same
            // kind is cleared here too.
            OnRecvMsg((MessageKind)msgItem.messageid);
            msgItem.Dispose();
        }
    }
}
