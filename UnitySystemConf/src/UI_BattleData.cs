/*
 * Battle statistics panel that lists the damage dealt by each side, one row per unit with a head
 * icon, a name and a bar. When the panel becomes active, it hides the row templates, hooks the
 * close button and builds the rows. All bars are scaled against the single highest total returned
 * by GetMaxHpHurt, so the top damage dealer on either side fills its bar. Player rows fold summon
 * damage into the owner's total. Deactivation destroys every row it created, so the next
 * activation rebuilds from the current battle.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class UI_BattleData : UIBasePanel
{
	protected BetterMain betMain;
	/// <summary>
	/// Rows cloned by SetData, kept so ClearData can destroy them.
	/// </summary>
	private List<GameObject> roleList = new List<GameObject>();
	private List<GameObject> enemyList = new List<GameObject>();

	public UI_BattleData (FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	/// <summary>
	/// Resolved from the frame object on each access; null while there is no frame object.
	/// </summary>
	private UI_BattleDataUI battledata {
		get { return 	FrameObj ? FrameObj.GetComponent<UI_BattleDataUI> () : null; }
	}

	protected override void ActiveComplete ()
	{
		base.ActiveComplete ();
		betMain = BetterMain.s_BattleInst;

		// The templates are hidden so only the cloned rows show; each clone is re-enabled after
		// instantiation.
		battledata.m_HeroData.SetActive (false);
		battledata.m_EnemyData.SetActive (false);
		battledata.m_HeroDamageBar.value = 0f;
		battledata.m_EnemyDamageBar.value = 0f;

		battledata.m_Label_HeroName.text = string.Empty;
		battledata.m_Label_EnemyName.text = string.Empty;

		UIEventListener.Get (battledata.m_Button_BuyClose).onClick = ClickClose;
		SetData ();
	}

	protected override void InitView ()
	{
		base.InitView ();
	}

	public override void DeActive ()
	{
		base.DeActive ();
		ClearData ();
	}

	private void ClickClose (GameObject go)
	{
		DeActive ();	
	}
	public void SetData ()
	{
		if (!actived) {
			return;	
		}
		float maxHurt = 0f;	
		// Computed before the rows are built; GetMaxHpHurt counts summon damage with the owners'
		// m_AllHurtNum, as the hero rows do.
		maxHurt = GetMaxHpHurt ();
		int id = -1;
		foreach (UnitySystemConf.EmenyTeams emeties in betMain.emenyAllList) {
			foreach (BaseUnitAI emeny in emeties.emenyList) {
				// id is not reset between teams, so once five enemies are shown, every later enemy
				// hits the break and at most five enemy rows are built in total.
				id++;
				if (id >= 5) {
					break;
				}
				HeroProperty hp = emeny.GetComponent<HeroProperty> ();
				RoleStates rs = emeny.GetComponent<RoleStates> ();
				GameObject oneData = GameObject.Instantiate (battledata.m_EnemyData) as GameObject;
				oneData.SetActive (true);
				oneData.transform.parent = battledata.m_RightData.transform;
				// Rows step down 85 units from y = 130, so row 0 sits at 130 and row 4 at -210.
				// Odd rows show the alternate background.
				oneData.transform.localPosition = new Vector3 (0f, 130 - id * 85, 0f);
				oneData.transform.localScale = Vector3.one;
				oneData.transform.Find ("Sprite_EnemyDamageBG").gameObject.SetActive (id % 2 != 0);

				// Passed as isRole to SetBattleHead, so in PVP enemies get a hero head and name,
				// and otherwise a monster head.
				bool showHplabel = false;
				if (SystemGlobal.s_BattleType == BattleType.BaType_PVP) {
					showHplabel = true;	
				} else {
					showHplabel = false;	
				}
				UILabel labName = oneData.transform.Find ("m_Label_EnemyName").GetComponent<UILabel> ();
				SetBattleHead (hp.heroID, oneData.transform.Find ("EnemyHead").gameObject, labName, showHplabel);
				SetBattleBar (rs.m_AllHurtNum, maxHurt, oneData, false);
				enemyList.Add (oneData);
			}	
		}
		id = -1;
		// Unlike the enemy side, player rows have no limit of five.
		foreach (BaseUnitAI baseAI in betMain.playerList) {
			BaseUnitAI tmpAI = baseAI.GetComponent<BaseUnitAI> ();
			// Summons get no row of their own; their damage is counted in the owner's row.
			if (tmpAI.IsSummon) {
				continue;	
			}
			id++;
			HeroProperty hp = baseAI.GetComponent<HeroProperty> ();	
			RoleStates rs = baseAI.GetComponent<RoleStates> ();
			GameObject oneData = GameObject.Instantiate (battledata.m_HeroData) as GameObject;
			oneData.SetActive (true);
			oneData.transform.parent = battledata.m_LeftData.transform;
			oneData.transform.localPosition = new Vector3 (0f, 130 - id * 85, 0f);
			oneData.transform.localScale = Vector3.one;
			oneData.transform.Find ("Sprite_HeroDamageBG").gameObject.SetActive (id % 2 != 0);

			UILabel labName = oneData.transform.Find ("m_Label_HeroName").GetComponent<UILabel> ();
			SetBattleHead (hp.heroID, oneData.transform.Find ("m_HeroHead").gameObject, labName);
			SetBattleBar (GetHurtWithSummons (rs), maxHurt, oneData);
			roleList.Add (oneData);
		}
		
	}

	/// <summary>
	/// Returns the larger of the highest enemy total and the highest player total including
	/// summons. With player totals of 300 and 600 and an enemy maximum of 400 it returns 600, so
	/// the 300 row's bar reads 0.5.
	/// </summary>
	private float GetMaxHpHurt ()
	{
		float maxHurt = 0f;//我方最高伤害~~~	
		float maxEmemyHurt = 0f;//敌方最高伤害~~~
		//敌方的伤害值~~~~~~~~~~~~~~~~~~~~~~~~~~
		int id = -1;
		System.Collections.ArrayList arrMyList = new System.Collections.ArrayList ();
		System.Collections.ArrayList arrEmemyList = new System.Collections.ArrayList ();
		foreach (UnitySystemConf.EmenyTeams emeties in betMain.emenyAllList) {
			foreach (BaseUnitAI emeny in emeties.emenyList) {
				id++;
				// The same first five enemies as the rows in SetData.
				if (id >= 5) {
					break;
				}
				RoleStates rs = emeny.GetComponent<RoleStates> ();
				
				arrEmemyList.Add (rs.m_AllHurtNum);
			}	
		}
		//对arrEmemyList进行排序~~~
		arrEmemyList.Sort ();
		maxEmemyHurt = (float)arrEmemyList [arrEmemyList.Count - 1];
		//我方的伤害值~~~~~~~~~~~~~~~~~~~~~~~~~~~
		float summonhurt = 0;
		foreach (BaseUnitAI baseAI in betMain.playerList) {
			RoleStates rs = baseAI.GetComponent<RoleStates> ();
			BaseUnitAI tmpAI = baseAI.GetComponent<BaseUnitAI> ();
			// Counts the summon's damage with its owner's total without changing the stored value.
			if (tmpAI.IsSummon) {
				//把召唤兽的伤害值加到主人身上~~~
				RoleStates mrs = tmpAI.SummonOwner.GetComponent<RoleStates> ();
				summonhurt = GetHurtWithSummons (mrs);
			} else {
				arrMyList.Add (GetHurtWithSummons (rs));	
			}
		
		}
		// The last summon's owner total is added again; while the owner is listed this equals the
		// owner's own entry, so the maximum does not change.
		if (summonhurt > 0) {
			arrMyList.Add (summonhurt);	
		}
		
		//对arrMyList进行排序~~~
		arrMyList.Sort ();
		maxHurt = (float)arrMyList [arrMyList.Count - 1];
		if (maxHurt >= maxEmemyHurt) {
			return maxHurt;	
		} else {
			return maxEmemyHurt;	
		}
	}

	/// <summary>
	/// Adds the damage of every summon in playerList whose owner has this same RoleStates to the
	/// owner's own damage. An owner with 500 and summons with 100 and 50 gives 650.
	/// </summary>
	private float GetHurtWithSummons (RoleStates owner)
	{
		float hurt = owner.m_AllHurtNum;
		foreach (BaseUnitAI baseAI in betMain.playerList) {
			BaseUnitAI tmpAI = baseAI.GetComponent<BaseUnitAI> ();
			if (tmpAI.IsSummon && tmpAI.SummonOwner.GetComponent<RoleStates> () == owner) {
				hurt += baseAI.GetComponent<RoleStates> ().m_AllHurtNum;
			}
		}
		return hurt;
	}

	private void SetBattleHead (int id, GameObject parentObj, UILabel labName, bool isRole = true)
	{
		GameObject oneHead = null;
		if (isRole) {
			oneHead = UIPrefabPool.Instance ().DisplayResObj (Enum_PrefabName.UI_HeroHead2, parentObj);
			UIherohead head = oneHead.AddComponent<UIherohead> ();
			if (head != null) {
				head.SetHeroHead (id, 0);	
			}
			CData_Hero_Element heroinfo = CData_Hero.GetInstance ().GetValue_ByID (id);
			if (heroinfo.GetError () == false) {
				string name = string.Empty;
				if (id == Data_HeroProperty.MainHeroID) {
					name = UnitySystemConf.SystemData.m_strName;	
				} else {
					name = heroinfo.m_Name;	
				}
				labName.text = name;	
			}
		} else {
			oneHead = UIPrefabPool.Instance ().DisplayResObj (Enum_PrefabName.UI_MonsterHead, parentObj);
			UIMonsterhead monster = oneHead.AddComponent<UIMonsterhead> ();
			monster.SetIcon (id);
			CData_Monster_Element monsterInfo = CData_Monster.GetInstance ().GetValue_ByID (id);
			if (monsterInfo.GetError () == false) {
				labName.text = monsterInfo.m_Name;	
			}
		}
		
		oneHead.SetActive (true);	
	}
	
	/// <summary>
	/// The bar fill is this total's share of the maximum, and the label shows the raw total. ismine
	/// only chooses between the hero and enemy child names.
	/// </summary>
	private void SetBattleBar (float curHurtvalue, float allHurtValue, GameObject obj, bool ismine = true)
	{
		if (ismine) {
			UISlider baridx = obj.transform.Find ("m_HeroDamageBar").GetComponent<UISlider> ();
			baridx.value = curHurtvalue / allHurtValue;
			UILabel baridxValue = obj.transform.Find ("Label_HeroDamageValue").GetComponent<UILabel> ();
			baridxValue.text = curHurtvalue.ToString ();
		} else {
			UISlider baridx = obj.transform.Find ("m_EnemyDamageBar").GetComponent<UISlider> ();
			baridx.value = curHurtvalue / allHurtValue;
			UILabel baridxValue = obj.transform.Find ("Label_EnemyDamageValue").GetComponent<UILabel> ();
			baridxValue.text = curHurtvalue.ToString ();
		}
	}

	#region //清除对象

	/// <summary>
	/// Destroys the cloned rows and empties both lists, so a later SetData starts from no rows.
	/// </summary>
	private void ClearData ()
	{
		foreach (GameObject role in roleList) {
			GameObject.DestroyObject (role);
		}
		foreach (GameObject emeny in enemyList) {
			GameObject.DestroyObject (emeny);	
		}
		roleList.Clear ();
		enemyList.Clear ();
	}

	#endregion
	
}
