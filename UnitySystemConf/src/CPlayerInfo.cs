/*
 * Shows another player's profile panel: name, level, grade, lord level, rank, legion, battle
 * power, head icon, heroes and pet, with close, chat and add-friend buttons. InitData stores the
 * rank and the simple player data, then calls ShowUI to fill the widgets. ShowUI relies on
 * m_GetPVPPlayerInfo, which is bound only in Creat, and Creat runs from ActiveComplete, so the
 * panel must be activated before InitData is called. Hero head objects collect in m_HeroHead until
 * DeActive destroys them. The player icon is destroyed and rebuilt each time AddPlayerIocnUI runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class CPlayerInfo : UIBasePanel
{
     /// <summary>
     /// The constructor overwrites this, so it holds the most recently constructed panel, not
     /// necessarily one created through Instance.
     /// </summary>
     public static CPlayerInfo playerInfo;  //保存类实例
     /// <summary>
     /// Static field that points to the UI_PlayerIconUI on the current PlayerIocnInfo; it is
     /// reassigned whenever the icon is rebuilt.
     /// </summary>
     static UI_PlayerIconUI m_uiPlayerIconInfo = null;
     /// <summary>
     /// Filled by AddHeroDefList_Simple; DeActive destroys each object and then empties the list.
     /// </summary>
     public List<GameObject> m_HeroHead = new List<GameObject>();
     /// <summary>
     /// Slot index for the next hero head and so its x offset; AddPlayerIocnUI resets it to 0
     /// before adding heads.
     /// </summary>
     int m_nHeroHeadNum = 0;
     public int m_nRank; //玩家段位
     GameObject HeroHead;
     GameObject PlayerIocnInfo;
     UI_PvPPlayerIntUI m_GetPVPPlayerInfo;

     public GameObject mUI_GetPVPPlayer = null;
     public PoolHeroDataDB m_PlayerInfo = new PoolHeroDataDB();
     public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();

     public bool m_bbRankList = true;   //竞技场是否是显示排行榜使用的,为true表示排行榜进来的

     /// <summary>
     /// ShowUI reads this to choose the power source: true takes m_uiPower from the simple data;
     /// false builds an OtherHeroProperty from m_PlayerInfo and sums its total ability.
     /// </summary>
     private bool bIsPlayerInfo_Simple = true; //该玩家信息是否是用PlayerInfo_Simple保存的
     public CPlayerInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
          : base(id, resName, impower)
     {
          //保存类实例
          playerInfo = this;
     }
     public override void Active(System.Object arg)
     {
          base.Active(arg);
     }
     protected override void ActiveComplete()
     {
          // Widgets and handlers are bound before the base completion step runs.
          Creat();
          base.ActiveComplete();
     }
     /// <summary>
     /// 单实例
     /// </summary>
     /// <returns></returns>
     public static CPlayerInfo Instance()
     {
          // Creates the panel only when none exists; the constructor itself stores the new
          // instance in playerInfo.
          if (playerInfo == null)
          {
               playerInfo = new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt, eUIPrioType.Prio_Default);
          }

          return playerInfo;
     }
     /// <summary>
     /// 初始化玩家信息
     /// </summary>
     /// 
     public void InitData(int nRank, PoolHeroDataDB_Simple PlayerInfo_Simple,bool bRankList = true)
     {
          m_nRank = nRank;
          m_PlayerInfo_Simple = PlayerInfo_Simple;
          m_bbRankList = bRankList;

          ShowUI();
     }
     /// <summary>
     /// 窗体加载
     /// </summary>
     /// <returns></returns>
     public void Creat()
     {

          // Binding happens only while BeCreate is false. Handlers are assigned with = rather than
          // added, so binding again would replace them, not stack them.
          if (BeCreate == false)
          {
               //打开 战斗详情
               mUI_GetPVPPlayer = FrameObj;
               m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPPlayerIntUI>();
               UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;
               UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Chat).onClick = OnChatButtonClicked;//聊天
               UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_FriendAdd).onClick = OnBtnClickAddFriend;
          }
     }
     // 窗口关闭
     public override void DeActive()
     {
          base.DeActive();
          // Only the hero heads are destroyed here; the player icon stays until the next
          // AddPlayerIocnUI destroys it.
          foreach (var data in m_HeroHead)
          {
               UnityEngine.Object.Destroy(data);
          }
          m_HeroHead.Clear();
     }

     void OnBtnClickAddFriend(GameObject go)
     {
          // An account ID of 0 means there is no player to target, so no friend request is sent.
          if (0 != m_PlayerInfo_Simple.m_uiAccountID)
          {
               CFriendSystem.Instance.SendMsgAddFriend(m_PlayerInfo_Simple.m_uiAccountID);
          }
     }

     public void OnChatButtonClicked(GameObject go)
     {
          //不能与自己私聊 军团信息与自己私聊也由服务端控制 前端不做判断
          if (m_PlayerInfo_Simple.m_uiAccountID == 0)
          {
               return;
          }
          // The chat panel is looked up first; it is activated and given the whisper target only
          // if it exists.
          CreatePlayerChat chattrigger = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);

          if (chattrigger != null)
          {
               // The panel is activated in private-chat mode before WisperToArmyMember sets the
               // name and account ID.
               Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.PrivateChat);
               chattrigger.WisperToArmyMember(m_PlayerInfo_Simple.m_szSrcName, m_PlayerInfo_Simple.m_uiAccountID);
          }
     }

     public void ShowUI()
     {
          // Hides the pet slot and resets the backgrounds; AddPlayerIocnUI shows the pet slot
          // again only when the pet is found in the table.
          m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(false);
          m_GetPVPPlayerInfo.m_GameObject_bg1.SetActive(true);
          m_GetPVPPlayerInfo.m_GameObject_bg2.SetActive(false);
          m_GetPVPPlayerInfo.m_GameObject_bg3.SetActive(false);

          AddPlayerIocnUI();

          //设置玩家名字		
          m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;

          //设置玩家信息 等级、段位、和排名
          m_GetPVPPlayerInfo.m_Label_PlayerLevel.text = "" + m_PlayerInfo_Simple.m_ucLevel;
          m_GetPVPPlayerInfo.m_Label_PlayerDan.text = "" + m_PlayerInfo_Simple.m_ucGrade;
          m_GetPVPPlayerInfo.m_Label_PlayerLord.text = m_PlayerInfo_Simple.m_ucCommandLv.ToString();
          m_GetPVPPlayerInfo.m_Label_PlayerNum.text = "" + m_nRank;

          //设置军团
          m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(false);

          //重新设置军团
          string strLegionName = m_PlayerInfo_Simple.m_strGroupName;

          // The label was hidden just above, so it can only reappear if the group name is not null
          // and the "UnionName" attribute text is found; that text's "%d" is replaced by the
          // trimmed name.
          if (strLegionName != null)
          {
              CData_AttributeName_Element _Tabledata = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
              if (!_Tabledata.GetError())
              {
                  m_GetPVPPlayerInfo.m_Label_Union.text = SystemTextManager.ModifyString(_Tabledata.m_Name, "%d", CTools.Instance().GetStrTextTrim(strLegionName));
                  // The union label is shown whenever the trimmed group name is not empty; an empty
                  // name (or a lone terminator) sets the text but leaves the label hidden.
                  m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(CTools.Instance().GetStrTextTrim(strLegionName).Length > 0);
              }
          }

          var tmpData = CData_Lords.GetInstance().GetValue_ByLordLv(m_PlayerInfo_Simple.m_ucCommandLv);
          // If no lord entry matches the command level, the sprite keeps whatever name it had
          // before.
          if (!tmpData.GetError())
          {
              m_GetPVPPlayerInfo.m_Sprite_PlayerLord.spriteName = tmpData.m_LordNamePic;
          }

          int BattlePoint = 0;
          if (bIsPlayerInfo_Simple)
              BattlePoint = (int)m_PlayerInfo_Simple.m_uiPower;
          else
          {
              OtherHeroProperty Property = new OtherHeroProperty();
              Property.Init(m_PlayerInfo);
              BattlePoint = Property.TotalAbility();
          }

          m_GetPVPPlayerInfo.m_Label_PlayerFight1.text = BattlePoint.ToString();//战斗力文字

          // The friend button is refreshed last, for the account just shown.
          RefreshFriendBtn(m_PlayerInfo_Simple.m_uiAccountID);
     }

     private void RefreshFriendBtn(uint accId)
     {
          // The button shows only for a nonzero account ID that is not already in the friend list.
          // For example, 0 gives hidden, an ID found in the list gives hidden, and any other ID
          // gives visible.
          bool hasButton = false;
          if (accId != 0)
          {
               hasButton = true;
               List<FriendAccDataClient> friendslist = CFriendSystem.Instance.m_vecPlayerFriendsList;
               foreach (var friendData in friendslist)
               {
                    if (friendData.m_uiAccountID == accId)
                    {
                         hasButton = false;
                         break;
                    }
               }
          }
          // SetActive is called only when the visibility actually changes.
          if (m_GetPVPPlayerInfo.m_Button_FriendAdd.activeSelf != hasButton)
          {
               m_GetPVPPlayerInfo.m_Button_FriendAdd.SetActive(hasButton);
          }
     }

     public void AddPlayerIocnUI()
     {
          //清空玩家icon
          UnityEngine.Object.Destroy(PlayerIocnInfo);
          // A fresh icon is taken from the pool on each call, after the previous one is destroyed
          // above.
          PlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
          m_uiPlayerIconInfo = PlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
          // After reparenting, scale and position are reset so the icon sits at the anchor's
          // origin at its natural size.
          PlayerIocnInfo.transform.parent = m_GetPVPPlayerInfo.m_PlayerIcon.transform;
          PlayerIocnInfo.transform.localScale = Vector3.one;
          PlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
          PlayerIocnInfo.SetActive(true);


          int nHeadID = this.m_PlayerInfo_Simple.m_ucHeadID;
          int nFrameID = m_PlayerInfo_Simple.m_ucFrameID;
          int nLevel = m_PlayerInfo_Simple.m_ucLevel;

          StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, nHeadID);
          // Head type 2 with the player's frame ID gives the frame sprite drawn over the head.
          m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameID).m_HeadIcon;
          m_uiPlayerIconInfo.m_Label_LvNum.text = nLevel.ToString();

          // The VIP badge needs a VIP level above 0 and InitServerConfig.bIosReview to be false.
          m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(m_PlayerInfo_Simple.m_ucVIPLv > 0 && InitServerConfig.bIosReview == false);

          m_nHeroHeadNum = 0;
          ///加入英雄头像
          Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> AllData = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();
          foreach (System.Collections.Generic.KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> kv in m_PlayerInfo_Simple.m_heroInfos)
          {
               CData_Hero_Element mData = CData_Hero.GetInstance().GetValue_ByID(kv.Key);
               if (!mData.GetError())
                    AllData.Add(mData.m_Sort, kv.Value);
          }
          List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>> items = new List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>>(AllData);
          // Sorts by sort value, highest first. Sort values 3, 7 and 5 are placed left to right as
          // 7, 5, 3.
          items.Sort((KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> s1, KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> s2) =>
          {
               return s2.Key.CompareTo(s1.Key);
          });
          foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> kv in items)
          {
               AddHeroDefList_Simple(kv.Value);
          }

          // A pet ID of 0 means no pet, so the pet slot stays hidden.
          if (m_PlayerInfo_Simple.m_ucPetID != 0)
          {
               CData_Pet_Element mPet = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_PlayerInfo_Simple.m_ucPetID, m_PlayerInfo_Simple.m_ucPetLv);
               if (!mPet.GetError())
               {
                    m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(true);
                    m_GetPVPPlayerInfo.m_Sprite_SummonIcon1.spriteName = mPet.m_PetHeadPic;
                    m_GetPVPPlayerInfo.m_Label_SummonLvNum1.text = m_PlayerInfo_Simple.m_ucPetLv.ToString();
               }
          }
     }
     /// <summary>
     /// 加载预设list队伍
     /// </summary>
     public void AddHeroDefList_Simple(UnitySystemConf.SystemData.HeroInfo_Simple HeroInfo)
     {
          float HeroSize = 0.8F;
          // Heads are spaced 110 * 0.8 = 88 units apart, so the third head (slot 2) sits at x =
          // 176.
          float Dis = 110 * HeroSize;


          HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
          HeroHead.transform.parent = m_GetPVPPlayerInfo.m_TeamGroup1.transform;
          HeroHead.transform.localPosition = new Vector3(Dis * m_nHeroHeadNum, 0, 0);
          HeroHead.transform.localScale = new Vector3(HeroSize, HeroSize, HeroSize);
          HeroHead.SetActive(true);
          // The head is recorded for destruction in DeActive, and the slot index then advances for
          // the next head.
          m_HeroHead.Add(HeroHead);
          m_nHeroHeadNum++;
          // Each head gets its own new UIherohead component, which shows the hero's simple data.
          UIherohead aa = HeroHead.AddComponent<UIherohead>();
          aa.SetHeroHeadEx_Simple(HeroInfo);
          StaticMethod.PressHeroIcon(HeroHead, HeroInfo.m_heroID);
     }
     /// <summary>
     /// Uses new to hide the base Close. It serves as the close button's click handler and simply
     /// runs DeActive.
     /// </summary>
     public new void Close(GameObject go)
     {
          DeActive();
     }
}
