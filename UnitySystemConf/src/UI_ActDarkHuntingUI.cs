/*
 * Looks up the child objects and UI components of one panel by fixed hierarchy paths and stores
 * them in public fields for other code to use. InitView is the only method. It returns at once
 * when there is no root object; otherwise it runs one lookup per field, and each lookup starts
 * again from the root's transform rather than from a parent found earlier. Containers, buttons and
 * anchor points are kept as whole GameObjects, while sprites and labels are kept as their UISprite
 * or UILabel component. The map section repeats one five-lookup layout for seven nodes, and the
 * introduction section holds seven star sprites.
 */
using UnityEngine;

/// <summary>
/// A UGUIREF comment holding the same path string that InitView uses sits above each field. Only
/// the string inside InitView affects the lookup, so that string is what must match the hierarchy
/// when a node is renamed or moved. The fields are public, so once InitView gets past its null
/// check, it replaces any value they held before.
/// </summary>
public class UI_ActDarkHuntingUI : UIScriptInfo
{

   // UGUIREF path="m_uipos"
   public GameObject m_uipos;

   // UGUIREF path="m_uipos/m_TopBG"
   public GameObject m_TopBG;

   // UGUIREF path="m_uipos/m_TopBG/m_Sprite_TopBG"
   public UISprite m_Sprite_TopBG;

   // UGUIREF path="m_uipos/m_TopBG/m_Label_Title"
   public UILabel m_Label_Title;

   // UGUIREF path="m_uipos/m_TopBG/m_Button_close"
   public GameObject m_Button_close;

   // UGUIREF path="m_uipos/m_Button_Help"
   public GameObject m_Button_Help;

   // UGUIREF path="m_uipos/m_NPCPos"
   public GameObject m_NPCPos;

   // UGUIREF path="m_uipos/m_Sprite_NPCHead"
   public UISprite m_Sprite_NPCHead;

   // UGUIREF path="m_uipos/GameObject_ResetTime/m_Label_ResetTime"
   public UILabel m_Label_ResetTime;

   // UGUIREF path="m_uipos/GameObject_BG/m_Sprite_bg"
   public UISprite m_Sprite_bg;

   // UGUIREF path="m_uipos/GameObject_BG/m_Sprite_bgblack"
   public UISprite m_Sprite_bgblack;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce"
   public GameObject m_GameObject_Introduce;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star1"
   public UISprite m_Sprite_Star1;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star2"
   public UISprite m_Sprite_Star2;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star3"
   public UISprite m_Sprite_Star3;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star4"
   public UISprite m_Sprite_Star4;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star5"
   public UISprite m_Sprite_Star5;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star6"
   public UISprite m_Sprite_Star6;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star7"
   public UISprite m_Sprite_Star7;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_BattleIntro"
   public GameObject m_GameObject_BattleIntro;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleText"
   public UILabel m_Label_BattleText;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Button_Battle"
   public GameObject m_Button_Battle;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_RewardPos1"
   public GameObject m_RewardPos1;

   // UGUIREF path="m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleFinished"
   public UILabel m_Label_BattleFinished;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldDaily"
   public GameObject m_GameObject_GoldDaily;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIcon"
   public UISprite m_Sprite_GoldDailyIcon;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIconBG"
   public UISprite m_Sprite_GoldDailyIconBG;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Label_GoldDailyName"
   public UILabel m_Label_GoldDailyName;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyFinish"
   public UISprite m_Sprite_GoldDailyFinish;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand1"
   public GameObject m_GameObject_GoldRand1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIcon1"
   public UISprite m_Sprite_GoldRandIcon1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIconBG1"
   public UISprite m_Sprite_GoldRandIconBG1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Label_GoldRandName1"
   public UILabel m_Label_GoldRandName1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandFinish1"
   public UISprite m_Sprite_GoldRandFinish1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand2"
   public GameObject m_GameObject_GoldRand2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIcon2"
   public UISprite m_Sprite_GoldRandIcon2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIconBG2"
   public UISprite m_Sprite_GoldRandIconBG2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Label_GoldRandName2"
   public UILabel m_Label_GoldRandName2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandFinish2"
   public UISprite m_Sprite_GoldRandFinish2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpDaily"
   public GameObject m_GameObject_ExpDaily;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIcon"
   public UISprite m_Sprite_ExpDailyIcon;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIconBG"
   public UISprite m_Sprite_ExpDailyIconBG;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Label_ExpDailyName"
   public UILabel m_Label_ExpDailyName;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyFinish"
   public UISprite m_Sprite_ExpDailyFinish;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand1"
   public GameObject m_GameObject_ExpRand1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIcon1"
   public UISprite m_Sprite_ExpRandIcon1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIconBG1"
   public UISprite m_Sprite_ExpRandIconBG1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Label_ExpRandName1"
   public UILabel m_Label_ExpRandName1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandFinish1"
   public UISprite m_Sprite_ExpRandFinish1;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand2"
   public GameObject m_GameObject_ExpRand2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIcon2"
   public UISprite m_Sprite_ExpRandIcon2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIconBG2"
   public UISprite m_Sprite_ExpRandIconBG2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Label_ExpRandName2"
   public UILabel m_Label_ExpRandName2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandFinish2"
   public UISprite m_Sprite_ExpRandFinish2;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand3"
   public GameObject m_GameObject_ExpRand3;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIcon3"
   public UISprite m_Sprite_ExpRandIcon3;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIconBG3"
   public UISprite m_Sprite_ExpRandIconBG3;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Label_ExpRandName3"
   public UILabel m_Label_ExpRandName3;

   // UGUIREF path="m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandFinish3"
   public UISprite m_Sprite_ExpRandFinish3;

   // UGUIREF path="m_uipos/m_Label_DoubleMarkDec"
   public UILabel m_Label_DoubleMarkDec;



   /// <summary>
   /// 初始化
   /// </summary>
   public override void InitView()
   {
      // Without a root object there is nothing to search, so the method stops here instead of
      // throwing on the first transform access.
      if (gameObject == null)
      {
         // Returning early leaves every field as it was before the call, which is null if nothing
         // else has assigned it.
         return;
      }

      // FindChild takes a slash-separated path relative to this transform and returns null when no
      // node matches. Reading .gameObject on that null throws, so one missing node stops InitView
      // and leaves every later field unassigned.
      m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

      // Each lookup restarts from the root, so finding m_TopBG does not depend on m_uipos having
      // been stored first. The order of these lines only decides which fields are already set when
      // some lookup throws.
      m_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;

      // GetComponent returns null rather than throwing when the node exists but carries no
      // UISprite. A node with the wrong component type therefore leaves this field null and lets
      // the method continue.
      m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").GetComponent<UISprite>();

      m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Label_Title").GetComponent<UILabel>();

      m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Button_close").gameObject;

      m_Button_Help = gameObject.transform.FindChild("m_uipos/m_Button_Help").gameObject;

      // m_NPCPos is kept as a bare GameObject, like the reward and map anchors further down, so
      // users of the field get the node itself and not a rendering component.
      m_NPCPos = gameObject.transform.FindChild("m_uipos/m_NPCPos").gameObject;

      m_Sprite_NPCHead = gameObject.transform.FindChild("m_uipos/m_Sprite_NPCHead").GetComponent<UISprite>();

      // GameObject_ResetTime has no field of its own. GameObject_BG, GameObject_Talk and
      // GameObject_Map are treated the same way: they appear only as path segments and are never
      // stored.
      m_Label_ResetTime = gameObject.transform.FindChild("m_uipos/GameObject_ResetTime/m_Label_ResetTime").GetComponent<UILabel>();

      m_Sprite_bg = gameObject.transform.FindChild("m_uipos/GameObject_BG/m_Sprite_bg").GetComponent<UISprite>();

      m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_BG/m_Sprite_bgblack").GetComponent<UISprite>();

      // The introduction node and the battle-intro node further down both sit under
      // GameObject_Talk. Transform lookups also walk inactive children, so these nodes and their
      // children are found whether or not their containers are currently shown.
      m_GameObject_Introduce = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce").gameObject;

      // The seven stars are separate fields rather than an array. Each has its own full path
      // ending in m_Sprite_Star1 through m_Sprite_Star7 under GameObject_StarPos, so changing the
      // star count means adding or removing both a field and a lookup line.
      m_Sprite_Star1 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star1").GetComponent<UISprite>();

      m_Sprite_Star2 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star2").GetComponent<UISprite>();

      m_Sprite_Star3 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star3").GetComponent<UISprite>();

      m_Sprite_Star4 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star4").GetComponent<UISprite>();

      m_Sprite_Star5 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star5").GetComponent<UISprite>();

      m_Sprite_Star6 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star6").GetComponent<UISprite>();

      // This is the last star. If the prefab had only five star nodes, the lookup for
      // m_Sprite_Star6 would throw, and Star7 and every field after it would stay unassigned.
      m_Sprite_Star7 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star7").GetComponent<UISprite>();

      // The battle-intro container is kept as a GameObject. Its four children follow in order: the
      // text label, the battle button, the reward anchor and the finished label.
      m_GameObject_BattleIntro = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro").gameObject;

      m_Label_BattleText = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleText").GetComponent<UILabel>();

      m_Button_Battle = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Button_Battle").gameObject;

      // m_RewardPos1 is stored only as an anchor node; nothing in this method creates or places
      // rewards under it.
      m_RewardPos1 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_RewardPos1").gameObject;

      m_Label_BattleFinished = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleFinished").GetComponent<UILabel>();

      // The map section holds seven nodes: GoldDaily, GoldRand1, GoldRand2, ExpDaily, ExpRand1,
      // ExpRand2 and ExpRand3. Each node takes five lookups in the same order (container, icon,
      // icon background, name label, finish sprite), giving 35 of the assignments in this method.
      m_GameObject_GoldDaily = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily").gameObject;

      // The icon and its background are separate sprites under the same container, so each needs
      // its own path and its own GetComponent call.
      m_Sprite_GoldDailyIcon = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIcon").GetComponent<UISprite>();

      m_Sprite_GoldDailyIconBG = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIconBG").GetComponent<UISprite>();

      m_Label_GoldDailyName = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Label_GoldDailyName").GetComponent<UILabel>();

      // The finish sprite closes the five-lookup group for GoldDaily. The next group starts with
      // the container of the following map node.
      m_Sprite_GoldDailyFinish = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyFinish").GetComponent<UISprite>();

      // Random slots differ from the daily node only by a numeric suffix that appears on both
      // levels of the path, as in m_GameObject_GoldRand1/m_Sprite_GoldRandIcon1. The suffix must
      // match at both levels, or the lookup returns null.
      m_GameObject_GoldRand1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1").gameObject;

      m_Sprite_GoldRandIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIcon1").GetComponent<UISprite>();

      m_Sprite_GoldRandIconBG1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIconBG1").GetComponent<UISprite>();

      m_Label_GoldRandName1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Label_GoldRandName1").GetComponent<UILabel>();

      m_Sprite_GoldRandFinish1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandFinish1").GetComponent<UISprite>();

      // This second gold slot repeats the GoldRand1 layout with every suffix changed from 1 to 2.
      m_GameObject_GoldRand2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2").gameObject;

      m_Sprite_GoldRandIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIcon2").GetComponent<UISprite>();

      m_Sprite_GoldRandIconBG2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIconBG2").GetComponent<UISprite>();

      m_Label_GoldRandName2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Label_GoldRandName2").GetComponent<UILabel>();

      m_Sprite_GoldRandFinish2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandFinish2").GetComponent<UISprite>();

      // The exp nodes start here and follow the same container, icon, background, name, finish
      // order as the gold nodes above.
      m_GameObject_ExpDaily = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily").gameObject;

      m_Sprite_ExpDailyIcon = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIcon").GetComponent<UISprite>();

      m_Sprite_ExpDailyIconBG = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIconBG").GetComponent<UISprite>();

      m_Label_ExpDailyName = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Label_ExpDailyName").GetComponent<UILabel>();

      m_Sprite_ExpDailyFinish = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyFinish").GetComponent<UISprite>();

      // The three exp random slots are numbered 1 to 3 in the same way as the gold random slots.
      m_GameObject_ExpRand1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1").gameObject;

      m_Sprite_ExpRandIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIcon1").GetComponent<UISprite>();

      m_Sprite_ExpRandIconBG1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIconBG1").GetComponent<UISprite>();

      m_Label_ExpRandName1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Label_ExpRandName1").GetComponent<UILabel>();

      m_Sprite_ExpRandFinish1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandFinish1").GetComponent<UISprite>();

      m_GameObject_ExpRand2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2").gameObject;

      m_Sprite_ExpRandIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIcon2").GetComponent<UISprite>();

      m_Sprite_ExpRandIconBG2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIconBG2").GetComponent<UISprite>();

      m_Label_ExpRandName2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Label_ExpRandName2").GetComponent<UILabel>();

      m_Sprite_ExpRandFinish2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandFinish2").GetComponent<UISprite>();

      // The third exp slot has no gold counterpart, so the map holds two gold random slots but
      // three exp random slots.
      m_GameObject_ExpRand3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3").gameObject;

      m_Sprite_ExpRandIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIcon3").GetComponent<UISprite>();

      m_Sprite_ExpRandIconBG3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIconBG3").GetComponent<UISprite>();

      m_Label_ExpRandName3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Label_ExpRandName3").GetComponent<UILabel>();

      // This is the last of the 35 map lookups. After it only one label remains.
      m_Sprite_ExpRandFinish3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandFinish3").GetComponent<UISprite>();

      // This label sits directly under m_uipos, outside the map and talk containers. As the final
      // assignment it is the only field affected by a throw in any of the lookups above.
      m_Label_DoubleMarkDec = gameObject.transform.FindChild("m_uipos/m_Label_DoubleMarkDec").GetComponent<UILabel>();
   }
}
