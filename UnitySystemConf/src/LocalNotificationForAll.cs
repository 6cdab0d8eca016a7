/*
 * Schedules weekly repeating Android local notifications from the system-call config and keeps
 * their IDs in PlayerPrefs so they can be cancelled later. IsNeedSetNotification decides whether
 * scheduling is due by comparing saved flags with the current union state. SetLocalNotification
 * then computes each firing time in the server's time zone, sends it, saves the IDs and writes
 * those flags. RemoveAndroidNotification reads the saved ID list back and cancels each entry.
 * GetInstance creates the single instance on first use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

using Game;



	public class LocalNotificationForAll
	{
		private static LocalNotificationForAll m_Instance;
		public static LocalNotificationForAll GetInstance()
		{
			if(m_Instance==null)
			{
				m_Instance = new LocalNotificationForAll();
			}
			return m_Instance;
			
		}

    public void SaveAndroidNotificationIDs(List<int> notificationID)
    {
        string notificationString = null;
        string keyString = null;

        notificationString = LitJson.JsonMapper.ToJson(notificationID);
        keyString = JsonHashIDs.NotifyAndroidNotifyID;

        PlayerPrefs.SetString(keyString, notificationString);

    }

    public List<int> ReadAndroidNotificationIDs()
    {
        List<int> notificationID = new List<int>();

        LitJson.JsonData dt = null;
        dt = JsonMgr.GetPrefsJsonData(JsonHashIDs.NotifyAndroidNotifyID);
        if (dt == null)
        {
            // Null, not an empty list, means nothing is stored; RemoveAndroidNotification checks
            // for it.
            return null;
        }
        

        LitJson.JsonData jd = null;
        string tmp = PlayerPrefs.GetString(JsonHashIDs.NotifyAndroidNotifyID);
        jd = LitJson.JsonMapper.ToObject(tmp);
        for (int j = 0; j < jd.Count; j++)
        {
            notificationID.Add(Convert.ToInt32(jd[j].ToString()));
        }

        return notificationID;
    }

    public void RemoveAndroidNotification()
    {
        List<int> arrNotifyIDToRemove = ReadAndroidNotificationIDs();

        if(arrNotifyIDToRemove != null)
        {
            foreach(var iNotifyID in arrNotifyIDToRemove)
            {
                LocalNotificationAndroid.CancelNotification(iNotifyID);
            }
        }
        
    }

    public bool IsNeedSetNotification()
    {
        int iUnionStatus = PlayerPrefs.GetInt(JsonHashIDs.NotifyUnionID);
        bool bCheckUnionStatus = false;
        // The union flag is 1 when the last scheduling ran with union info and 0 otherwise, so a
        // mismatch means the union-only notification is out of date. PlayerPrefs.GetInt returns 0
        // for a missing key.
        if(UnitySystemConf.SystemData.m_UnionInfo != null && iUnionStatus == 0 ||
            UnitySystemConf.SystemData.m_UnionInfo == null && iUnionStatus == 1)
        {
            bCheckUnionStatus = true;
        }


        // Scheduling is also due whenever the scheduled flag is not 1, which includes the first
        // run.
        bool bCheckScheduled = PlayerPrefs.GetInt(JsonHashIDs.NotifyScheduled2) == 1 ? false : true;

        return bCheckUnionStatus || bCheckScheduled;
    }

    public IEnumerator SetLocalNotification()
    {
        yield return null;
        DateTime dtTmp = new DateTime(1970, 1, 1, 0, 0, 0);
        uint uiUtcSeconds = CTools.Instance().GetSeverTime();
        DateTime dtUtcServerTime = dtTmp.AddSeconds(uiUtcSeconds);
        // Server epoch seconds are shifted by m_iTimeZone hours, so the date and hour used below
        // are those of the server's zone.
        DateTime dtUtc8ServerTime = dtUtcServerTime.AddSeconds(3600* UnitySystemConf.SystemData.m_iTimeZone);

        DateTime dtUtcNow = DateTime.UtcNow;

        TimeSpan tsInterval = dtUtcServerTime - dtUtcNow;

        Dictionary<int, CData_SystemCall_Element> arrNotify = CData_SystemCall.GetInstance().GetAll();
        List<int> notifyID = new List<int>();
        int i = 0;
        foreach (var iNoti in arrNotify)
        {
            if (iNoti.Value.m_on_off == 1)
            {
                if (iNoti.Value.m_ID == 3 && UnitySystemConf.SystemData.m_UnionInfo == null)
                {
                    continue;
                }
                foreach (var item in iNoti.Value.m_Day)
                {
                    // m_Time is used as the hour of day, so it must be 0 to 23. Each m_Day value
                    // is compared with DayOfWeek, where Sunday is 0.
                    DateTime dtServerNotifyTime = new DateTime(dtUtc8ServerTime.Year, dtUtc8ServerTime.Month, dtUtc8ServerTime.Day, iNoti.Value.m_Time, 0, 0, DateTimeKind.Utc);

                    // Each target moves to its next matching weekday. On a Wednesday (3) with
                    // target Monday (1), 7 - (3 - 1) = 5 days are added. With target Friday (5),
                    // the branch below adds 2 days. On the same weekday, a time before m_Time
                    // fires today, while a time at or after m_Time is pushed 7 days.
                    if ((int)dtServerNotifyTime.DayOfWeek > item || (item == (int)dtServerNotifyTime.DayOfWeek && iNoti.Value.m_Time <= dtUtc8ServerTime.Hour))
                    {
                        dtServerNotifyTime = dtServerNotifyTime.AddDays((double)(7 - ((int)dtServerNotifyTime.DayOfWeek - item)));
                    }
                    else if ((int)dtUtc8ServerTime.DayOfWeek < item)
                    {
                        dtServerNotifyTime = dtServerNotifyTime.AddDays((double)(item - (int)dtUtc8ServerTime.DayOfWeek));
                    }

                    DateTime dtUtcNotifyTime = dtServerNotifyTime.AddSeconds(-3600*UnitySystemConf.SystemData.m_iTimeZone);
                    DateTime dtLocalNotifyTime = dtUtcNotifyTime.ToLocalTime();

                    dtLocalNotifyTime -= tsInterval;

                    long delay = 0;

                    // The delay is measured between two server-zone times, so the device clock
                    // does not affect it.
                    delay = (long)((dtServerNotifyTime - dtUtc8ServerTime).TotalSeconds);

                    // After the first firing the notification repeats every 604800 s, one week.
                    LocalNotificationAndroid.SendRepeatingNotification(
                    (iNoti.Value.m_ID + i * 10),
                    delay,
                    7L * 86400L,
                    iNoti.Value.m_Title,
                    iNoti.Value.m_Message,
                    new Color32(0xff, 0x44, 0x44, 0xff), true, true, true, string.Empty);
                    // i counts every scheduled firing across all entries, so each ID is m_ID plus
                    // 10 per earlier firing. Entry 1's first day gets 1, and a next firing for
                    // entry 2 gets 2 + 10 = 12.
                    notifyID.Add(iNoti.Value.m_ID + i * 10);
                    i++;
                }
            }
        }

        // Writing these flags after scheduling makes IsNeedSetNotification return false until the
        // union state changes.
        PlayerPrefs.SetInt(JsonHashIDs.NotifyScheduled2, 1);
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            PlayerPrefs.SetInt(JsonHashIDs.NotifyUnionID, 1);
        }
        else
        {
            PlayerPrefs.SetInt(JsonHashIDs.NotifyUnionID, 0);
        }


        SaveAndroidNotificationIDs(notifyID);
    }

}
