/*
 * Builds the battle layout and units for the current scene. AwakeEnd reads the scene config,
 * shifts the player slots right by 10 on maps whose start position is 2, then has PosInit build
 * six rows of five slots on GameRunOption; ZhengDuiPos later copies one row onto the five anchor
 * transforms, so AwakeEnd must run first. StartEnd attaches the 3D camera under the GameController
 * object and sets its pose from config. SetPlayerSt and SetMonsterSt make bare GameObjects that
 * bindScript2Character fills with AI and role components, and StartFinght switches every unit on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace UnitySystemConf
{
	public class BetterCreaterBase : MonoBehaviour
	{
		public GameObject startft ;  	//开始闪屏
		public float startft_time ;
		/// <summary>
		/// Taken from the parent in AwakeEnd; until then it is null and the loading-animation
		/// helpers do nothing.
		/// </summary>
		private Animator amini;

		public GameObject backgpourdbar ;
		public GameObject skillUI ;
		public GameObject cm3d = null;
		public GameObject monsterBorn3d;

		public GameObject gamerun  = null;
		[HideInInspector]
		public GameObject linzhu1  = null ;

		public GameObject zhaohuanshi;

		//调整布局坐标

		protected float x_offset = 0.6f;
		/// <summary>
		/// AwakeEnd adds 10 to this on maps that start shifted right.
		/// </summary>
		public float xpos =3.6f; 

		#region  安插坐标


		/// <summary>
		/// Serializable so each row of z coordinates can be edited in the Inspector.
		/// </summary>
		[System.Serializable]
		public class PosZ
		{
			public List<float> pz;
		};

		#endregion

		#region 对外接口

		public int sysUser = -1;


		public void AwakeEnd()
		{

			CData_EctypeScene_Element map = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
			GameRunOption gameOpt = GetComponent<GameRunOption>();
			if(map.m_MapStartPos == 2)////向右偏
			{
				// The shift runs before PosInit, so the rows built from plyer_poslist inherit it;
				// a slot at x 2 becomes x 12.
				for(int j = 0;j < 5;j ++)
				{
					gameOpt.plyer_poslist[j] = new Vector3(gameOpt.plyer_poslist[j].x + 10,gameOpt.plyer_poslist[j].y,gameOpt.plyer_poslist[j].z);	
				}
				xpos += 10;
			}
			PosInit();
			amini = transform.parent.GetComponent<Animator>(); 
			


		}
		public void PosInit()
		{
			//6组数据 每组5个 竖着排
			GameRunOption gameOpt = GetComponent<GameRunOption>();
			// Replaces any earlier rows, so calling PosInit again discards previous values.
			gameOpt.allListpos1 = new List<GameRunOption.Vec3List>();

			// Each row is prefilled with five zero vectors because the loop below assigns by
			// index, and the List indexer throws past Count.
			GameRunOption.Vec3List v1 = InitListPos(5);
			gameOpt.allListpos1.Add(v1);

			GameRunOption.Vec3List v2= InitListPos(5);
			gameOpt.allListpos1.Add(v2);

			GameRunOption.Vec3List v3 = InitListPos(5);
			gameOpt.allListpos1.Add(v3);


			GameRunOption.Vec3List v4 = InitListPos(5);
			gameOpt.allListpos1.Add(v4);

			GameRunOption.Vec3List v5 = InitListPos(5);
			gameOpt.allListpos1.Add(v5);

			GameRunOption.Vec3List v6 = InitListPos(5);
			gameOpt.allListpos1.Add(v6);

			for(int i = 0;i<6;i++)
			{
				for(int j = 0;j< 5;j++)
				{
					// Slot j of row i takes x from player slot j, y 0 and z from configured row i
					// entry j; this needs at least five player slots and six configured rows of
					// five.
					gameOpt.allListpos1[i].listPos[j] = new Vector3(gameOpt.plyer_poslist[j].x,0, gameOpt.all_pos1[i].pz[j]);
				}

			}
		}
		/// <summary>
		/// Returns a list holding count zero vectors, so later code can assign slots by index
		/// without calling Add.
		/// </summary>
		public  GameRunOption.Vec3List InitListPos(int count)
		{
			GameRunOption.Vec3List v3 = new GameRunOption.Vec3List();
			v3.listPos = new List<Vector3>();
			for(int i = 0;i < count;i++)
			{
				v3.listPos.Add(Vector3.zero);
			}
			return v3;
		}



		/// <summary>
		/// Indexes past the last row are clamped, so 8 with six rows uses row 5.
		/// </summary>
		public void ZhengDuiPos(int i)
		{
			//修改正常的队列
			GameRunOption gameOpt = GetComponent<GameRunOption>();
		
			if(i >= gameOpt.allListpos1.Count)
			{
				i = gameOpt.allListpos1.Count -1;
			}
			GameRunOption.Vec3List v1 = gameOpt.allListpos1[i];

			// Each anchor x is slot x + 3 - s_fBattleStartPos; with slot x 2 and start pos 0 the
			// anchor sits at local x 5.
			gameOpt.pos1.transform.localPosition = new Vector3(v1.listPos[0].x + 3f -  BetterMainBase.s_fBattleStartPos,v1.listPos[0].y,v1.listPos[0].z);
			gameOpt.pos2.transform.localPosition = new Vector3(v1.listPos[1].x+ 3f -  BetterMainBase.s_fBattleStartPos,v1.listPos[1].y,v1.listPos[1].z);
			gameOpt.pos3.transform.localPosition = new Vector3(v1.listPos[2].x+ 3f -  BetterMainBase.s_fBattleStartPos,v1.listPos[2].y,v1.listPos[2].z);
			gameOpt.pos4.transform.localPosition = new Vector3(v1.listPos[3].x+ 3f -  BetterMainBase.s_fBattleStartPos,v1.listPos[3].y,v1.listPos[3].z);
			gameOpt.pos5.transform.localPosition = new Vector3(v1.listPos[4].x+ 3f -  BetterMainBase.s_fBattleStartPos,v1.listPos[4].y,v1.listPos[4].z);

		}

		public void StartEnd()
		{
			//调整3d摄像机
			Camera cam = StaticMethod.GetMain3DCamera();
			// If no camera is found, cm3d keeps the value set in the Inspector.
			if(null != cam)
			{
				cm3d = cam.gameObject;
			}
			
			gamerun = GameObject.FindGameObjectWithTag("GameController");

			cm3d.gameObject.transform.parent = gamerun.gameObject.transform;
			CData_EctypeScene_Element map = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
			// Config values below 1 give a 24 degree downward tilt with the controller's yaw and
			// roll, shifted 10 right like the player slots; otherwise six config values give
			// position then Euler angles.
			if(map.m_StaticCamera < 1)
			{
				cm3d.gameObject.transform.rotation = Quaternion.Euler( new Vector3(24,gamerun.gameObject.transform.rotation.eulerAngles.y , gamerun.gameObject.transform.rotation.eulerAngles.z ));
				if(map.m_MapStartPos == 2)////向右偏
				{	
					cm3d.transform.position = new Vector3(cm3d.transform.position.x + 10,cm3d.transform.position.y,cm3d.transform.position.z);
					
				}
			}
			else /////按照场景配置的参数设置摄像机
			{
				cm3d.transform.position = new Vector3(map.m_3dcamera[0],map.m_3dcamera[1],map.m_3dcamera[2]);
				
				
				cm3d.gameObject.transform.rotation = Quaternion.Euler(new Vector3(map.m_3dcamera[3],map.m_3dcamera[4],map.m_3dcamera[5]));
			}


			///打斗处的镜头裁剪
			int mask = (1 << LayerMask.NameToLayer("monster"));
			int cullMask = cm3d.camera.cullingMask ;
			cullMask |= mask;
			cm3d.camera.cullingMask = cullMask;



			// Mirrored scenes flip the sign of the shadow light's local yaw, so 30 becomes -30.
			if(map.m_EctypeMirror == 1)
			{
				GameObject shadowLight = GameObject.Find("PlayerShadowLight");
				if(shadowLight)
				{
					Quaternion q = shadowLight.transform.localRotation;
					Vector3 v = q.eulerAngles;
					v.y *= -1;
					q.eulerAngles = v;
					shadowLight.transform.localRotation = q;
				}
			}
		}



		/// <summary>
		/// Returns at once if a RoleStates already exists, adding nothing; otherwise adds the
		/// team's AI, then BaseRole, BaseAttack, HeroProperty and RoleStates, and initializes the
		/// AI last with this object's BetterMain. The result is always true.
		/// </summary>
		protected bool bindScript2Character(GameObject acter, BaseUnitAIBase.TeamType team)
		{


			RoleStates rs = acter.GetComponent<RoleStates>();
			if(rs != null)
				return true;

			BaseUnitAI aiScript ; 
			if(team == BaseUnitAIBase.TeamType.PlayerTeam)
			{
				aiScript = acter.AddComponent<PlayerTeamAI>();
			}
			else
			{
				aiScript = acter.AddComponent<EmenyTeamAI>();
			}




			
			
			
			// 绑定RoleAttack脚本
			acter.AddComponent<BaseRole>();
			acter.AddComponent<BaseAttack>();
			
			// 绑定RoleProperty脚本
			acter.AddComponent<HeroProperty>();
			
			// 绑定RoleStates脚本.
			acter.AddComponent<RoleStates>();
			
			if(null != aiScript)
			{
				aiScript.Init(GetComponent<BetterMain>());
			}
			
			return true;
		}


		//////////////创建玩家怪物
		public GameObject SetPlayerSt(string name,Vector3 pos,string rolese,int index,int frontNum,int player_pos,string gunsound )
		{
			// posNum is stored 1-based (index + 1), and the unit is left inactive until
			// StartFinght.
			GameObject NewPrefab = new GameObject(name);
			NewPrefab.transform.position = pos;
			bindScript2Character(NewPrefab, BaseUnitAIBase.TeamType.PlayerTeam);
			
			
			BaseUnitAI war_role = NewPrefab.GetComponent<BaseUnitAI>();
			war_role.baseRs = NewPrefab.GetComponent<RoleStates>();
			war_role.baseRs.isplayer = true;
			
			
			
			if (war_role as BaseUnitAI)
			{
				war_role.changeUnit(name,1f);
				
				war_role.role_se = rolese;
				war_role.rolegunsound = gunsound;
				war_role.player_pos = player_pos;
				war_role.posNum = index + 1;
				war_role.UnitName = name;
				war_role.isFightSt = true;
				war_role.switch2IdleAction();
			}
			NewPrefab.SetActive(false);
			return NewPrefab;
		}
		/// <summary>
		/// Same setup as SetPlayerSt for the enemy team, but the unit stays active.
		/// </summary>
		public GameObject SetMonsterSt(string name,Vector3 pos,int offt, int frontNum,float office_sce,int posindex)
		{
			GameObject NewPrefab = new GameObject(name);
			NewPrefab.transform.position = pos;
			bindScript2Character(NewPrefab, BaseUnitAIBase.TeamType.EmenyTeam);
			
			
			BaseUnitAI war_role = NewPrefab.GetComponent<BaseUnitAI>();
			if (war_role as BaseUnitAI != null)
			{
				war_role.UnitName = name;
				war_role.changeUnit(name,1f);
				war_role.player_pos = posindex;
				war_role.switch2IdleAction();
			}
			return NewPrefab;
		}

		/////////////////
		public void SetPlayerMid(int nHeroId, GameObject player)
		{
			// Copies the hero's close-up camera position, rotation and background id from hero
			// config onto the unit's AI.
			CData_Hero_Element Hero = CData_Hero.GetInstance().GetValue_ByID(nHeroId);
			
			BaseUnitAIBase baseAI = player.GetComponent<BaseUnitAIBase>();
			baseAI.closeCameraPX = Hero.m_CloseCameraPX;
			baseAI.closeCameraPY = Hero.m_CloseCameraPY;
			baseAI.closeCameraPZ = Hero.m_CloseCameraPZ;
			
			baseAI.closeCameraRX = Hero.m_CloseCameraRX;
			baseAI.closeCameraRY = Hero.m_CloseCameraRY;
			baseAI.closeCameraRZ = Hero.m_CloseCameraRZ;
			baseAI.cameraBk = Hero.m_CloseCameraBG.ToString();
		}
		
		/// <summary>
		/// The config value "0" means no animation and becomes an empty string.
		/// </summary>
		public string CheckAmini(string animi)
		{
			string items;
			if(animi == "0")
				items = string.Empty;
			else
				items = animi;
			return items;
		}
		/// <summary>
		/// A null array or a first entry of "0" or empty falls back to the default AOE bullet;
		/// otherwise the same array is returned.
		/// </summary>
		public string[] CheckBullet(string[] items = null)
		{
			if(items == null)
			{
				return new string[]{"Bullet_attack_aoe",string.Empty};
			}
			string res = items[0];
			if(res == "0" || res == string.Empty)
			{
				return new string[]{"Bullet_attack_aoe",string.Empty};
			}
			return items;
		}
		/// <summary>
		/// A speed of 0 is treated as 1 so it can be used as a multiplier.
		/// </summary>
		public float CheckSpeed(float speed)
		{
			float s;
			if(speed == 0)
				s = 1;
			else 
				s = speed;
			return s;
		}
		
		/// <summary>
		/// Counts entries whose MonsterPose is "1"; every entry must have that key or the lookup
		/// throws.
		/// </summary>
		public int GetFrontPosM(List<Dictionary<string,string>> m_HeroAttribute)
		{
			int num = 0;
			for (int i = 0; i < m_HeroAttribute.Count; i++)
			{
				if (m_HeroAttribute[i]["MonsterPose"] == "1")
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Activates every live player, both enemy wave lists and the optional linzhu object;
		/// Unity's null comparison also skips destroyed units.
		/// </summary>
		public void StartFinght(List<BaseUnitAI> playerlist,List<EmenyTeams> em1 ,List<EmenyTeams> em2, GameObject linzhu)
		{
			foreach(BaseUnitAI bul in playerlist)
			{
				if(null == bul || null == bul.gameObject)
				{
					continue;
				}
				bul.gameObject.SetActive(true);
			}
			foreach(EmenyTeams te in em1)
			{
				foreach(BaseUnitAI bul in te.emenyList)
				{
					if(null == bul || null == bul.gameObject)
					{
						continue;
					}
					bul.gameObject.SetActive(true);
				}
			}
			foreach(EmenyTeams te in em2)
			{
				foreach(BaseUnitAI bul in te.emenyList)
				{
					if(null == bul || null == bul.gameObject)
					{
						continue;
					}
					bul.gameObject.SetActive(true);
				}
			}
			if(null != linzhu)
			{
				linzhu.SetActive(true);
			}
		}
		public void load_end()
		{
			if(null != amini)
				amini.Play("fight_loading_end");
		}

		/// <summary>
		/// Plays the legacy "loading" clip from time curredpos only once the bar's x scale has not
		/// passed it; scale 0.4 and curredpos 0.5 start the clip at 0.5 s.
		/// </summary>
		public void playFalm(float curredpos)
		{
			if(null == amini)
				return;
			if(getXsal() <= curredpos)
			{
				((Animation)amini.gameObject.GetComponent("Animation"))["loading"].time = curredpos;
				amini.gameObject.GetComponent<Animation>().Play("loading");
			}
		}

		public void playStopFalm()
		{
			if(null == amini)
				return;
			amini.gameObject.GetComponent<Animation>().Stop("loading");
		}

		/// <summary>
		/// The loading progress is read from the background bar's x scale.
		/// </summary>
		public float getXsal()
		{
			return backgpourdbar.transform.localScale.x;
		}

		#endregion


	}


}
