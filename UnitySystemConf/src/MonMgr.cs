/*
 * Drives the spring hunting map scene: MonMgr builds five models (three monsters, a chest and the
 * player's hero) at world positions read from UI anchor nodes, then moves the hero from road node
 * to road node as activity progress advances. Each MonAttr queues one model load through the
 * resource manager and holds the model once the callback runs, so MonMgr waits in IsReadyToMove
 * until every entry has one. GetDstNode and GetDstPos map progress modulo 3, the change-map flag
 * and the chest award flag to road nodes 1 to 5. Create must run before Update, which advances the
 * hero by one frame per call, and Release destroys the models and resets the movement flags.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One model of the scene and its placement; the model stays null until the load callback succeeds,
/// and most methods return early in that case, but SetPos and SetRot do not check.
/// </summary>
internal class MonAttr
{
    GameObject mMon;
    Vector3 mScale;
    Vector3 mPos;
    Vector3 mRot;

    /// <summary>
    /// The transform values are stored before the load is queued so CreateModel can apply them
    /// whenever the resource arrives; rot is used as Euler angles.
    /// </summary>
    public MonAttr(Vector3 scale, Vector3 pos, Vector3 rot, string mon)
    {
        mScale = scale;
        mPos = pos;
        mRot = rot;
        Game.ResourceManager.Instance.AddTaskLoad(mon, CreateModel);
    }

    public void CreateModel(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            return;
        }
        SpringHunting actPanel = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        // If the spring hunting panel exists but is no longer active when the load finishes, no
        // model is made and GetModel keeps returning null.
        if(actPanel != null && !actPanel.Actived)
        {
            return;
        }
        mMon = Object.Instantiate(obj, mPos, Quaternion.identity) as GameObject;
        // The enemy AI on the prefab is switched off so the model only plays the animations this
        // class sets.
        EmenyTeamAI tmpAI = mMon.GetComponent<EmenyTeamAI>();
        if (tmpAI != null)
        {
            tmpAI.enabled = false;
        }
        mMon.transform.localScale = mScale;
        mMon.transform.position = mPos;
        mMon.transform.eulerAngles = mRot;
        ChangeRenderQueue.SetGoBeforeTarget(mMon, SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos);
        // Every skinned mesh is moved onto the GameUI layer, not only the root object.
        SkinnedMeshRenderer[] tmpRender = mMon.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < tmpRender.Length; ++i)
        {
            tmpRender[i].gameObject.layer = (int)GameLayer.GameUI;
        }
        // The model starts idle and hidden; MonMgr.ShowAllMon decides later which entries are
        // shown.
        SetAnim("fight_idle");
        SetVisible(false);
    }

	public Vector3 GetPos()
    {
		if (null == mMon)
        {
			// Without a model the position reads as zero, which IsNeedToMove then compares with
			// the destination.
			return  Vector3.zero;
		}
		return mMon.transform.position;
	}

    public void SetPos( Vector3 v )
    {
        mMon.transform.position = v;
    }

	public void SetVisible( bool bVisible )
    {
		if ( !mMon )
        {
			return;
		}
		mMon.SetActive( bVisible );
	}

    public bool GetVisible()
    {
        if (!mMon)
        {
            // A missing model counts as visible.
            return true;
        }
        return mMon.activeSelf;
    }

    public void SetRot(Quaternion rot)
    {
        mMon.transform.rotation = rot;
    }

    public GameObject GetModel()
    {
        return mMon;
    }

    public void SetAnim(string anim)
    {
        if(mMon == null)
        {
            return;
        }
        // The clip plays only if it exists and is not already playing, so calling this every frame
        // with the same name does not restart it.
        if (mMon.animation && mMon.animation[anim] && !mMon.animation.IsPlaying(anim))
        {
            mMon.animation.wrapMode = WrapMode.Loop;
            mMon.animation.Play(anim, PlayMode.StopAll);
        }
    }

    public void Release()
    {
        Object.Destroy(mMon);
    }
}

internal class MonMgr
{    
    /// <summary>
    /// Order is fixed by Init: 0 to 2 monsters, 3 the chest, 4 the hero; the hero methods all use
    /// the last entry.
    /// </summary>
    List<MonAttr> m_lMon = new List<MonAttr>();
    /// <summary>
    /// Minimum length the face and position arrays of the config must have before Init uses them.
    /// </summary>
    int m_Num = 2;
	/// <summary>
	/// Euler rotations: mFv to mFv3 for the monsters, mFv4 for the chest, mFv5 for the hero.
	/// </summary>
	Vector3 mFv;
	Vector3 mFv2;
	Vector3 mFv3;
    Vector3 mFv4;
    Vector3 mFv5;
	/// <summary>
	/// World positions of UI anchors: mPvw to mPvw3 monsters, mPvw4 chest, mPvw5 the hero's start
	/// (PlayerNode0), and mPvw6 to mPvw10 PlayerNode1 to PlayerNode5, so node n of GetDstNode sits
	/// at PlayerNode n.
	/// </summary>
	Vector3 mPvw;
	Vector3 mPvw2;
	Vector3 mPvw3;
    Vector3 mPvw4;
    Vector3 mPvw5;
    Vector3 mPvw6;
    Vector3 mPvw7;
    Vector3 mPvw8;
    Vector3 mPvw9;
    Vector3 mPvw10;
    public int CurMapID;
    bool m_bChangeMap = false;
    /// <summary>
    /// True until Update has handled an arrival; MoveToDst sets it again, so the arrival work runs
    /// once after each move.
    /// </summary>
    bool m_bFstToEndPos = true;
    float m_fMoveTime = 0f;
    /// <summary>
    /// True while the hero stands at its destination (after arrival or SetFirstShowState), false
    /// once MoveToDst has run.
    /// </summary>
    bool m_bDirectToDst = true;
    Vector3 m_heroDst;
    bool m_bFirstCanMove = true;
    /// <summary>
    /// After this many seconds of moving, IsNeedToMove puts the hero straight onto its destination.
    /// </summary>
    float m_maxMoveTime = 5.0f;
    float m_PlayerSpeedAnim = 2.5f;

    /** 切换地图 */
    public bool ChangeMapFlag
    {
        get { return m_bChangeMap; }
        set { m_bChangeMap = value; }
    }

    public void Create(int mapID, bool playAnim)
    {
        Init(mapID, playAnim);
        SetFirstShowState();
    }

    public void Init(int mapID, bool playAnim)
    {
		// Map id 0 is treated as map 1.
		if (mapID == 0)
        {
			mapID = 1;
		}        
        CurMapID = mapID;
        int tmpProgress = SystemGlobal.m_activity.m_NowProgress;         
		CData_SpringHuntingMapCfg_Element mapEtype = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(mapID);
        if (!mapEtype.GetError())
        {            
			Vector3 tmpMon = new Vector3(mapEtype.m_MonScale1, mapEtype.m_MonScale1, mapEtype.m_MonScale1);
			Vector3 tmpMon2 = new Vector3(mapEtype.m_MonScale2, mapEtype.m_MonScale2, mapEtype.m_MonScale2);
			Vector3 tmpMon3 = new Vector3(mapEtype.m_MonScale3, mapEtype.m_MonScale3, mapEtype.m_MonScale3);
			Vector3 tmpChest = new Vector3(mapEtype.m_ChestScale, mapEtype.m_ChestScale, mapEtype.m_ChestScale);
            Vector3 tmpPlayer = new Vector3(mapEtype.m_PlayerScale, mapEtype.m_PlayerScale, mapEtype.m_PlayerScale);
			// An early return here leaves the face vectors and positions unset and creates no
			// models.
			if ( mapEtype.m_MonFaceTo1.Length < m_Num || mapEtype.m_MonFaceTo2.Length < m_Num ||
                mapEtype.m_MonFaceTo3.Length < m_Num || mapEtype.m_ChestFaceTo.Length < m_Num)
            {
                return;
            }
			mFv = new Vector3(mapEtype.m_MonFaceTo1[0], mapEtype.m_MonFaceTo1[1], mapEtype.m_MonFaceTo1[2]);
			mFv2 = new Vector3(mapEtype.m_MonFaceTo2[0], mapEtype.m_MonFaceTo2[1], mapEtype.m_MonFaceTo2[2]);
			mFv3 = new Vector3(mapEtype.m_MonFaceTo3[0], mapEtype.m_MonFaceTo3[1], mapEtype.m_MonFaceTo3[2]);
			mFv4 = new Vector3(mapEtype.m_ChestFaceTo[0], mapEtype.m_ChestFaceTo[1], mapEtype.m_ChestFaceTo[2]);
            mFv5 = new Vector3(mapEtype.m_PlayerFaceTo[0], mapEtype.m_PlayerFaceTo[1], mapEtype.m_PlayerFaceTo[2]);

			CData_SpringHuntingRoadGroup_Element roadGroup = CData_SpringHuntingRoadGroup.GetInstance().GetValue_ByID(mapEtype.m_RoadGroup);
            if (roadGroup.GetError())
            {
                return;
            }
			if (roadGroup.m_MonsterPos1.Length < m_Num || roadGroup.m_MonsterPos2.Length < m_Num ||
                roadGroup.m_MonsterPos3.Length < m_Num || roadGroup.m_ChestPos.Length < m_Num)
            {
                return;
            }
            // Each anchor's origin is converted to world space on every Init, so positions follow
            // the current UI layout.
            mPvw = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos1.transform.TransformPoint(Vector3.zero);
            mPvw2 = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos2.transform.TransformPoint(Vector3.zero);
            mPvw3 = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos3.transform.TransformPoint(Vector3.zero);
            mPvw4 = SpringHunting.GetInstance().m_uiActSpringHunting.m_ChestPos.transform.TransformPoint(Vector3.zero);
            mPvw5 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode0.transform.TransformPoint(Vector3.zero);
			mPvw6 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode1.transform.TransformPoint(Vector3.zero);
			mPvw7 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode2.transform.TransformPoint(Vector3.zero);
            mPvw8 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode3.transform.TransformPoint(Vector3.zero);
            mPvw9 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode4.transform.TransformPoint(Vector3.zero);
            mPvw10 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode5.transform.TransformPoint(Vector3.zero);

            // Models are created only once; a later Init while they exist only refreshes the
            // vectors and positions.
            if (m_lMon.Count == 0)
            {                
                m_lMon.Add(new MonAttr( tmpMon, mPvw, mFv, mapEtype.m_MonModel1 ));
                m_lMon.Add(new MonAttr( tmpMon2, mPvw2, mFv2, mapEtype.m_MonModel2 ));
                m_lMon.Add(new MonAttr( tmpMon3, mPvw3, mFv3, mapEtype.m_MonModel3 ));
                m_lMon.Add(new MonAttr(tmpChest, mPvw4, mFv4, mapEtype.m_ChestModel));
                // With playAnim the hero starts at the current progress's node, otherwise at the
                // next one: progress 4 without playAnim gives GetDstPos(5), 5 % 3 = 2, so mPvw7.
                int playAnimToNextProgress = playAnim ? 0 : 1;
                Vector3 tmpHeroDst = GetDstPos(tmpProgress + playAnimToNextProgress);
                if (IsSpringHuntingEnd())
                {
                    tmpHeroDst = mPvw9;
                }
                m_lMon.Add(new MonAttr(tmpPlayer, tmpHeroDst, mFv5, GetPlayerName()));
                SpringHunting.GetInstance().SetBattleEffVisible(IsReadyToOpenChest() && 1 == playAnimToNextProgress);
                SpringHunting.GetInstance().SetChestEffVisible(!IsReadyToOpenChest() && 1 == playAnimToNextProgress);
            }
        }
    }

    public bool GetMonVisibleByIndex(int index)
    {
        if(index >= m_lMon.Count)
        {
            return false;
        }
        int tmpProgress = SystemGlobal.m_activity.m_NowProgress;
        switch (index)
        {
            case 0:
                // Monster i stays visible while the next node is below i + 2 or is node 5: next
                // node 3 shows only monster 2, node 4 shows none; indexes from 3 up report true.
                return (GetDstNode(tmpProgress + 1) < 2 || GetDstNode(tmpProgress + 1) == 5);
            case 1:
                return (GetDstNode(tmpProgress + 1) < 3 || GetDstNode(tmpProgress + 1) == 5);
            case 2:
                return (GetDstNode(tmpProgress + 1) < 4 || GetDstNode(tmpProgress + 1) == 5);
        }
        return true;
    }

    public void SetFirstShowState()
    {
        GoToNextDst();
        m_bDirectToDst = true;
        SpringHunting.GetInstance().SetRoadMapCurtain(IsReadyToOpenChest());
        m_bFirstCanMove = true;
    }

    public bool IsSpringHuntingEnd()
    {
        bool isLast = false;
        isLast = SpringHunting.GetInstance().IsLastSpringHuntingEctype();
        isLast &= !IsReadyToOpenChest();
        return isLast;
    }

	public void ShowAllMon(bool bVisible = true)
    {
        if(bVisible)
        {
            // After the last stage is finished the monsters and chest are hidden even when showing
            // is asked for.
            bVisible = !IsSpringHuntingEnd();
        }
        int tmpProgress = SystemGlobal.m_activity.m_NowProgress;
        
		if (m_lMon.Count == 0)
        {
			return;
		}
        m_lMon[0].SetVisible((GetDstNode(tmpProgress + 1) < 2 || GetDstNode(tmpProgress + 1) == 5) && bVisible);
        m_lMon[1].SetVisible((GetDstNode(tmpProgress + 1) < 3 || GetDstNode(tmpProgress + 1) == 5) && bVisible);
		m_lMon[2].SetVisible( (GetDstNode(tmpProgress + 1) < 4 || GetDstNode(tmpProgress + 1) == 5 ) && bVisible); 
        // Every node GetDstNode returns is at most 5, so the chest follows bVisible alone.
        m_lMon[3].SetVisible(GetDstNode(tmpProgress + 1) <= 5 && bVisible);
        for(int i = 0; i < 4; ++i)
        {
            m_lMon[i].SetAnim("fight_idle");
        }
        // The hero entry is always shown, which also needs all five entries in the list.
        m_lMon[4].SetVisible(true);
	}
    
    public string GetPlayerName()
    {
        string tmpStr = string.Empty;
        CData_Hero_Element tmepHero = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.m_MainHeroID);
        if (!tmepHero.GetError())
        {
            tmpStr = tmepHero.m_UnitName;
        }
        if (UnitySystemConf.SystemData.m_stFashion.m_ucFashionID > 0)
        {
            CData_Suit_Element tmpSubHero = CData_Suit.GetInstance().GetValue_BySuitID(UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);
            // The suit's model name replaces the hero's only when it is longer than one character.
            if (!tmpSubHero.GetError() && tmpSubHero.m_UnitName.Length > 1)
            {
                tmpStr = tmpSubHero.m_UnitName;
            }
        }
        return tmpStr;
    }

    public Vector3 GetDstPos(int progress)
    {
        Vector3 tmpPos = Vector3.zero;
        CData_Hero_Element tmepHero = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.m_MainHeroID);
        if (!tmepHero.GetError())
        {            
            // Example: progress 7 gives 7 % 3 = 1 and (7 - 1) / 3 - 1 = 1; with award flag 1 the
            // chest check, tested after the change-map check, wins and gives mPvw9; with flag 0
            // and the change-map flag set it gives mPvw10.
            switch(progress % 3)
            {
                case 0:
                    tmpPos = mPvw8;
                    break;
                case 1:                    
                    tmpPos = mPvw6;
                    if (m_bChangeMap)
                    {
                        tmpPos = mPvw10;
                    }
                    if((progress - 1) / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag)
                    {
                        tmpPos = mPvw9;
                    }
                    break;
                case 2:
                    tmpPos =  mPvw7;
                    break;
            }
        }  
        return tmpPos;
    }

    public int GetDstNode(int progress)
    {
        int node = 1;
        CData_Hero_Element tmepHero = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.m_MainHeroID);
        // If the main hero row is missing, node 1 is returned, while GetDstPos returns zero in
        // that case.
        if (!tmepHero.GetError())
        {
            switch (progress % 3)
            {
                case 0:
                    node = 3;
                    break;
                case 1:
                    node = 1;
                    if (m_bChangeMap)
                    {
                        node = 5;
                    }
                    if ((progress - 1) / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag)
                    {
                        node = 4;
                    }
                    break;
                case 2:
                        node = 2;
                    break;
            }
        }
        return node;
    }

	public void Release()
    {
		// Destroys each model and empties the list, then puts the flags back to their first values
		// so the next Create starts as on first use.
		foreach(MonAttr tmpAttr in m_lMon)
        {
			tmpAttr.Release();
		}
		m_lMon.Clear();
        m_bChangeMap = false;
        m_bFstToEndPos = true;
        m_bDirectToDst = true;
        m_bFirstCanMove = true;
	}

    public bool IsReadyToMove()
    {
        if (null != m_lMon && m_lMon.Count != 0)
        {
            // Any entry whose model is still loading blocks movement; an empty list passes.
            for (int i = 0; i < m_lMon.Count; ++i)
            {
                if (null == m_lMon[i].GetModel())
                {
                    return false;
                }
            }
        }
        // Runs once after all five models exist, showing them and starting the run animation;
        // SetFirstShowState and Release arm it again.
        if (m_lMon.Count == 5 && m_bFirstCanMove)
        {
            MonAttr tmpHero = GetHero();            
            ShowAllMon();
            SetPlayerSpeedAnim();
            m_bFirstCanMove = false;
            if (IsNeedToMove())
            {
                tmpHero.SetAnim("run");
            }
        }
        return true;
    }

    public void SetPlayerSpeedAnim()
    {
        // Requires a loaded hero model, which IsReadyToMove has checked before calling this.
        ObjectOption tmpOption = m_lMon[m_lMon.Count - 1].GetModel().GetComponent<ObjectOption>();
        if (tmpOption)
        {
            tmpOption.run_speed_animi = m_PlayerSpeedAnim;
        }
    }

    public bool IsNeedToMove()
    {
        if (m_lMon.Count > 0)
        {
            if (m_fMoveTime >= m_maxMoveTime)
            {
                m_lMon[m_lMon.Count - 1].SetPos(m_heroDst);
            }
            // Unity's Vector3 inequality is approximate, so a hero within a tiny distance counts
            // as arrived.
            return m_heroDst != m_lMon[m_lMon.Count - 1].GetPos();
        }
        return false;
    }
    public void SetHeroAnim(string anim)
    {
        if (m_lMon.Count > 0)
        {
            m_lMon[m_lMon.Count - 1].SetAnim(anim);
        }
    }

    public void SetHeroToIntialPos()
    {
        if (m_lMon.Count > 0)
        {
            m_lMon[m_lMon.Count - 1].SetPos(mPvw5);
        }
    }

    public bool IsReadyToAutoOpenChest()
    {
        // Example: progress 6 with award flag 1 gives 6 / 3 - 1 = 1, so true; this variant also
        // needs the hero to have moved since its last arrival.
        return (SystemGlobal.m_activity.m_NowProgress / 3 - 1) == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag && !m_bDirectToDst;
    }

    public bool IsReadyToOpenChest()
    {
        // Progress 6 with award flag 1 gives 6 / 3 - 1 = 1, so the chest of that road is due.
        return (SystemGlobal.m_activity.m_NowProgress / 3 - 1) == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag ;
    }

    public MonAttr GetHero()
    {
        if (m_lMon.Count > 0)
        {
            return m_lMon[m_lMon.Count - 1];
        }
        return null;
    }

    public void OpenChest()
    {
        // Only a destination of node 4, the chest node, opens the chest.
        if(m_heroDst == mPvw9)
        {
            SpringHunting.GetInstance().OpenChest(null);
        }
    }

    public void MoveToDst()
	{
        MonAttr tmpHero = GetHero();
		if (tmpHero != null)
        {
            // The hero copies the PlayerPos node's world position and rotation each frame, so its
            // path is whatever that node does, not an interpolation made here.
            Vector3 tmpPos = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos.transform.TransformPoint(Vector3.zero);
            Quaternion tmpQu = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos.transform.rotation; 
            tmpHero.SetRot(tmpQu);
            tmpHero.SetPos(tmpPos);            
        }        
        m_bFstToEndPos = true;
        SpringHunting.GetInstance().SetBattleEffVisible(false);
        m_bDirectToDst = false;
        m_fMoveTime += Time.deltaTime;
	}

    public void GoToNextDst()
    {
        MonAttr tmpHero = GetHero();
        if (tmpHero != null)
        {            
            SpringHunting.GetInstance().SetBattleEffVisible(false);
            SpringHunting.GetInstance().SetChestEffVisible(false);
            // The destination is for the next progress step; a finished hunt sends the hero to the
            // chest node instead.
            m_heroDst = GetDstPos(SystemGlobal.m_activity.m_NowProgress + 1);
            if(IsSpringHuntingEnd())
            {
                m_heroDst = mPvw9;
            }
            SpringHunting.GetInstance().SetRoadAnimRun(GetDstNode(SystemGlobal.m_activity.m_NowProgress + 1));            
            if (IsNeedToMove())
            {
                tmpHero.SetAnim("run");
            }            
        }
    }

    public bool IsReadyToChangeMap()
    {        
        // True only when the pending destination is node 5, which GetDstNode chooses while the
        // flag is set.
        return m_bChangeMap && m_heroDst == mPvw10;        
    }

    public bool IsThisRoadChestGet()
    {
        int tmpNowProgress = SystemGlobal.m_activity.m_NowProgress;
        // Example: progress 3 with award flag 0 gives 3 / 3 - 1 = 0, so the chest counts as taken;
        // progress 0 never does.
        if(tmpNowProgress % 3 == 0 && tmpNowProgress != 0)
        {
            if(IsReadyToOpenChest() || m_bChangeMap)
            return true;
        }
        return false;
    }
       
    public void ChangeMap()
    {
        m_bChangeMap = false;        
        SpringHunting.GetInstance().PlayMapCurtainAnim();
    }

    /// <summary>
    /// Each frame either moves the hero, runs the arrival work once, or does nothing while models
    /// are loading or the hero is standing.
    /// </summary>
    public void Update()
    { 
        if (!IsReadyToMove())
        {
            return;
        }
        if (!IsNeedToMove())
        {            
            // Arrival work runs only on the first standing frame after a move or after setup.
            if (!m_bFstToEndPos)
            {
                return;
            }
            SpringHunting.GetInstance().SetBattleEffPos();
            // The battle effect shows while the chest is not due and the chest effect while it is;
            // a finished hunt hides both below.
            SpringHunting.GetInstance().SetBattleEffVisible(!IsReadyToOpenChest());
            SetHeroAnim("fight_idle");
            SpringHunting.GetInstance().SetChestEffPos();
            SpringHunting.GetInstance().SetChestEffVisible(IsReadyToOpenChest());

            if(IsSpringHuntingEnd())
            {
                SpringHunting.GetInstance().SetBattleEffVisible(false);
                SpringHunting.GetInstance().SetChestEffVisible(false);
            }

            if(IsReadyToChangeMap())
            {
                ChangeMap();
            }
            m_bDirectToDst = true;
            m_bFstToEndPos = false;
            // Clearing the timer here keeps the five-second snap counting only the time of one
            // move.
            m_fMoveTime = 0f;
            return;
        }
        MoveToDst();        
    }   
}
