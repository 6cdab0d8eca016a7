/*
 * Runs a popup that shows a sequence of posters, remembering per user which ones were seen on the
 * current creation day. IsShow parses the stored "day;id,id," string from PlayerPrefs to collect
 * the ids seen today, and CheckCanShow then queues every poster whose level and creation-day
 * ranges include the player's values and which was not seen. ShowPosterUI activates the frame, and
 * ActiveComplete creates one step dot per queued poster and shows the first poster. Each close
 * click saves the shown ids and advances; after the last poster it destroys the dots and
 * deactivates the frame. GuideShow queues every poster without these checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Game;
using UnityEngine;
using System.Collections;

class UI_Poster : UIBasePanel
{
	private int idindex = 0;
	public List<int> m_Posterids = new List<int>();
	private UI_PosterUI PosterInfo
	{
        get { return FrameObj ? FrameObj.GetComponent<UI_PosterUI>() : null; }
	}
	public UI_Poster(FrameID id,	Enum_PrefabName resName,eUIPrioType impower = eUIPrioType.Prio_Default) 
	: base(id,resName,impower) 
	{
		
	}

    protected override void ActiveComplete()
    {
		// The frame stays hidden until the poster image has been applied; OnShowImg makes it
		// visible again, and it does so only for posters in atlas1.
		frameObj.SetActive(false);
		base.ActiveComplete();
        TweenScale tween = PosterInfo.GetComponent<TweenScale>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
	    // The step template is hidden, and ShowPoint sets each of its clones active.
	    PosterInfo.m_Step.SetActive(false);
		UIEventListener.Get(PosterInfo.m_Button_Close).onClick = ClickClose;
        ShowPoint();
		SetPostInfo(idindex);
    }
	public override void DeActive()
	{
		base.DeActive();
		if (actived)	
		{
			// After deactivation, the poster atlas is released while the panel is still marked
			// active.
			UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Poster1, null, false);
		}
	}
	private string atlas1 = "newUIsource_PosterAtlas1";
    public string posterid = string.Empty;
    private ArrayList posterIdList = new ArrayList();
    private void ClickClose(GameObject go)
	{
		if (m_Posterids.Count > 0)
		{
            // The saved value combines today's creation day with every id appended so far by
            // SetPostInfo, for example "3;12,15,".
            PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster, UnitySystemConf.SystemData.m_iCreateDayNum.ToString()+";" + posterid);
			idindex++;
			if (m_Posterids.Count > idindex)
			{
				SetPostInfo(idindex);
			}
			else
			{
				idindex = 0;
				m_Posterids.Clear();
				foreach (GameObject obj in m_PointList)
				{
					UnityEngine.Object.Destroy(obj);
				}
				m_PointList.Clear();
				// The frame is deactivated only after the queue and the dots are cleared, so the
				// next activation starts fresh.
				Mgr.UI.DeActive(FrameID.FRAME_POSTER);
			}
		}
	}
	private void SetPostInfo(int index)
	{
		int postid = -1;
		if (m_Posterids != null && m_Posterids.Count > 0)
		{
			postid = m_Posterids[index];
		}
		else
		{
			// With an empty queue, ClickClose does nothing, so the panel stays hidden as frameObj
			// was left inactive.
			ClickClose(null);
			return;
		}
		if (postid < 0) return;
        // Each displayed id is appended with a trailing comma, and ClickClose writes this list to
        // PlayerPrefs.
        posterid = posterid + postid + ",";
		CData_Poster_Element element = CData_Poster.GetInstance().GetValue_ByID(postid);
		if (!element.GetError())
		{
			// idindex is updated before SetSelectState so that the dot matching this poster is the
			// one highlighted.
			idindex = index;
			SetSelectState(true);
			if (element.m_PosterAtlas.Equals(atlas1))
			{
				UIDyAtlas.Instance.SetAtlas(PosterInfo.m_Sprite_PosterPic, Enum_PrefabName.UI_Atlas_Poster1, element.m_PosterPic, OnShowImg);
			}
		}
	}
	private void OnShowImg()
	{
		if (m_Posterids.Count >0)
		{
			frameObj.SetActive(true);
		}
	}
	private void SetSelectState(bool isselect)
	{
        for (int i = 0; i < m_PointList.Count;i++ )
        {
            // The current dot shows Sprite_CurStep and hides Sprite_StepBG, and every other dot
            // shows the reverse.
            if(idindex == i)
            {
                m_PointList[i].transform.FindChild("Sprite_StepBG").gameObject.SetActive(!isselect);
                m_PointList[i].transform.FindChild("Sprite_CurStep").gameObject.SetActive(isselect);
            }
            else
            {
                m_PointList[i].transform.FindChild("Sprite_StepBG").gameObject.SetActive(isselect);
                m_PointList[i].transform.FindChild("Sprite_CurStep").gameObject.SetActive(!isselect);
            }
        }
    }
	private bool CheckCanShow()
	{
		Dictionary<int, CData_Poster_Element> posterElement = CData_Poster.GetInstance().GetAll();
		foreach (KeyValuePair<int, CData_Poster_Element> kvp in posterElement)
		{
            // Both ranges are inclusive. For example, level 20 with a range of [10,30] and day 3
            // with [1,5] qualifies.
            if (UnitySystemConf.SystemData.m_ucLevel >= kvp.Value.m_PosterLvl[0]
                && kvp.Value.m_PosterLvl[1] >= UnitySystemConf.SystemData.m_ucLevel
                && UnitySystemConf.SystemData.m_iCreateDayNum >= kvp.Value.m_PosterReg[0]
                && kvp.Value.m_PosterReg[1] >= UnitySystemConf.SystemData.m_iCreateDayNum)
            {
                if (posterIdList.Count > 0)
                {
                    if (!posterIdList.Contains(kvp.Key))
                    {
                        // The id is appended to m_Posterids without clearing it first; ids
                        // recorded for today are excluded.
                        m_Posterids.Add(kvp.Key);
                    }
                }
                else
                {
                    m_Posterids.Add(kvp.Key);
                }
            }
		}
		if(m_Posterids != null && m_Posterids.Count > 0)
		{
			return true;
		}
		return false;
	}
	private void ShowPoint()
	{
		int count = m_Posterids.Count;
		float gap = PosterInfo.m_StepGap.transform.localPosition.x;
        GameObject pointObj = null;
		// The dots are centred on the view using integer division. Four dots give x offsets of -2,
		// -1, 0 and 1 times gap.
		if (count % 2 == 0)
		{
			for (int i = 0; i < count; i++)
			{
                pointObj = UnityEngine.Object.Instantiate(PosterInfo.m_Step) as GameObject;
                pointObj.transform.parent = PosterInfo.m_ViewStep.transform;
                pointObj.transform.localPosition = new Vector3((i - count / 2) * gap,
                PosterInfo.m_Step.transform.localPosition.y, 0);
				pointObj.transform.localScale = Vector3.one;
                pointObj.SetActive(true);
				m_PointList.Add(pointObj);
			}
		}
		if (count % 2 == 1)
		{
			for (int i = 0; i < count;i++ )
			{
                pointObj = UnityEngine.Object.Instantiate(PosterInfo.m_Step) as GameObject;
                pointObj.transform.parent = PosterInfo.m_ViewStep.transform;
                // For an odd count, (1 - count) / 2 centres the middle dot at 0; three dots give
                // -1, 0 and 1 times gap.
                pointObj.transform.localPosition = new Vector3((i + (1 - count) / 2) * gap,
                PosterInfo.m_Step.transform.localPosition.y, 0);
				pointObj.transform.localScale = Vector3.one;
                pointObj.SetActive(true);
				m_PointList.Add(pointObj);
			}
		}
	}
	public List<GameObject> m_PointList = new List<GameObject>();
	public void ShowPosterUI()
	{
		if (IsShow())
		{
			Mgr.UI.Active(FrameID.FRAME_POSTER);
		}
	}
	public bool IsShow()
	{
		posterIdList.Clear();
        // With no saved entry, nothing has been seen yet, so only the range checks apply.
        if(!PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster))
		{
			return CheckCanShow();
		}
		else
		{
            string postersid= PlayerPrefs.GetString(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster);
			if (!string.IsNullOrEmpty(postersid))
			{
				string[] strings = postersid.Split(';');
                // The saved id list is carried into posterid so that later saves keep it.
                posterid = strings[1];
				string[] posters = strings[1].Split(',');
                // Ids are excluded only if they were saved on the current creation day, and
                // trailing empty entries are skipped.
                if (int.Parse(strings[0]) == UnitySystemConf.SystemData.m_iCreateDayNum)
				{
					foreach (string posterid in posters)
					{
						if (!string.IsNullOrEmpty(posterid))
						{
							posterIdList.Add(int.Parse(posterid));
						}
					}
				}
                // A saved day later than the current one stops the popup; an empty saved string
                // also returns false.
                if (int.Parse(strings[0]) <= UnitySystemConf.SystemData.m_iCreateDayNum)
				{
					return CheckCanShow();
				}
			}
		}
		return false;
	}
	public void GuideShow()
	{
		Dictionary<int, CData_Poster_Element> posterElement = CData_Poster.GetInstance().GetAll();
		foreach (KeyValuePair<int, CData_Poster_Element> kvp in posterElement)
		{
			// Every poster id is queued regardless of level, day range or earlier viewing.
			m_Posterids.Add(kvp.Key);
		}
		Mgr.UI.Active(FrameID.FRAME_POSTER);
	}
}
