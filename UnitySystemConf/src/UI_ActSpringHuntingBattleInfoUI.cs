/*
 * Looks up ten objects and UI components of a battle-info panel by fixed paths from the root and
 * stores them in public fields. InitView returns at once when there is no root object. Otherwise
 * it runs one independent FindChild lookup per field, so a missing path throws and leaves every
 * later field unassigned.
 */
using UnityEngine;

public class UI_ActSpringHuntingBattleInfoUI : UIScriptInfo
{

   // UGUIREF path="m_uipos"
   public GameObject m_uipos;

   // UGUIREF path="m_uipos/m_Close"
   public GameObject m_Close;

   // UGUIREF path="m_uipos/Introduce/m_Label_Descript"
   public UILabel m_Label_Descript;

   // UGUIREF path="m_uipos/m_EnemyLineup"
   public GameObject m_EnemyLineup;

   // UGUIREF path="m_uipos/m_EnemyLineupGap"
   public GameObject m_EnemyLineupGap;

   // UGUIREF path="m_uipos/RewardTitle/m_RewardItem"
   public GameObject m_RewardItem;

   // UGUIREF path="m_uipos/RewardTitle/m_RewardItemGap"
   public GameObject m_RewardItemGap;

   // UGUIREF path="m_uipos/m_Enter"
   public GameObject m_Enter;

   // UGUIREF path="m_uipos/m_Label_Title"
   public UILabel m_Label_Title;

   // UGUIREF path="m_uipos/m_Sprite_BlackBG"
   public UISprite m_Sprite_BlackBG;



   /// <summary>
   /// 初始化
   /// </summary>
   public override void InitView()
   {
      if (gameObject == null)
      {
         return;
      }

      m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

      m_Close = gameObject.transform.FindChild("m_uipos/m_Close").gameObject;

      m_Label_Descript = gameObject.transform.FindChild("m_uipos/Introduce/m_Label_Descript").GetComponent<UILabel>();

      m_EnemyLineup = gameObject.transform.FindChild("m_uipos/m_EnemyLineup").gameObject;

      // The lineup and reward parts each pair a node with a separate Gap node. Both nodes of each
      // pair are kept only as GameObjects, and this method places nothing relative to them.
      m_EnemyLineupGap = gameObject.transform.FindChild("m_uipos/m_EnemyLineupGap").gameObject;

      m_RewardItem = gameObject.transform.FindChild("m_uipos/RewardTitle/m_RewardItem").gameObject;

      m_RewardItemGap = gameObject.transform.FindChild("m_uipos/RewardTitle/m_RewardItemGap").gameObject;

      m_Enter = gameObject.transform.FindChild("m_uipos/m_Enter").gameObject;

      m_Label_Title = gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();

      m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
   }
}
