/*
 * Looks up the sweep panel's list container, its reward rows and its labels by fixed paths, and
 * stores them in public fields. InitView stops when there is no root object; otherwise each field
 * gets its own lookup from the root, so one missing node throws and leaves every field after it
 * unassigned. All paths start at Sweepuipos except the first, which names a direct child of the
 * root.
 */
using UnityEngine;

public class UI_ActSpringHuntingSweepUI : UIScriptInfo
{

   // UGUIREF path="m_GameObject_SweepFinishNew"
   public GameObject m_GameObject_SweepFinishNew;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel"
   public GameObject m_GameObject_SweepListPanel;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList"
   public GameObject m_GameObject_SweepList;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward"
   public GameObject m_SpringCoinReward;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward/m_Label_PowerCrystalReward"
   public UILabel m_Label_PowerCrystalReward;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward"
   public GameObject m_GoldReward;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward/m_Label_GoldReward"
   public UILabel m_Label_GoldReward;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardPos"
   public GameObject m_GameObject_ItemRewardPos;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardGap"
   public GameObject m_GameObject_ItemRewardGap;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_SweepRound"
   public UILabel m_Label_SweepRound;

   // UGUIREF path="Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text3"
   public UILabel m_Label_text3;



   /// <summary>
   /// 初始化
   /// </summary>
   public override void InitView()
   {
      if (gameObject == null)
      {
         return;
      }

      // This node sits outside Sweepuipos, directly under the root. Sweepuipos itself is only a
      // path segment and has no field.
      m_GameObject_SweepFinishNew = gameObject.transform.FindChild("m_GameObject_SweepFinishNew").gameObject;

      // The panel, the list and the reward rows are nested one level deeper each time, and every
      // lookup spells out the full path from the root.
      m_GameObject_SweepListPanel = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel").gameObject;

      m_GameObject_SweepList = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList").gameObject;

      // The container and its label are worded differently, m_SpringCoinReward over
      // m_Label_PowerCrystalReward. Each lookup uses the hierarchy names exactly as written, so
      // renaming either node requires changing the path strings on both this line and the next.
      m_SpringCoinReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward").gameObject;

      m_Label_PowerCrystalReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward/m_Label_PowerCrystalReward").GetComponent<UILabel>();

      m_GoldReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward").gameObject;

      // The gold label's path runs through m_GoldReward, so moving the label out of that row also
      // requires changing this string.
      m_Label_GoldReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward/m_Label_GoldReward").GetComponent<UILabel>();

      // The item reward anchor and its gap node are kept only as GameObjects inside the same list
      // as the coin and gold rows.
      m_GameObject_ItemRewardPos = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;

      m_GameObject_ItemRewardGap = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardGap").gameObject;

      m_Label_SweepRound = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_SweepRound").GetComponent<UILabel>();

      // This is the final lookup, so a throw anywhere above leaves this label unassigned.
      m_Label_text3 = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();
   }
}
