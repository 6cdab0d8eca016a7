/*
 * Shows the bag as a grid of item icons, filtered by five buttons, using a fixed pool of 60 icon
 * objects that are reused as the list scrolls. AssortItem sorts SystemData.m_BagData into one list
 * per filter by each item's configured type. Selected or RefreshPanel then picks one list as
 * curItems, and ShowItemByIndex or ShowItemByIndex_1 lays the pool over it. The pool works as a
 * ring: the icon at (curObjNum + k) % 60 shows item curItemNum + k. RefreshIcons, run when a drag
 * ends, moves whole rows from one end of the ring to the other. init must run before MakeIcons and
 * the show methods, because it sets the buttons, parent object and scroll view they use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Same
{
	internal class UIBagPanel : UIBasePanel
	{
		/// <summary>
		/// Refers to one of the five lists below rather than a copy, so when AssortItem clears and
		/// refills that list, curItems changes with it.
		/// </summary>
		private List<UIBagPanel.ItemIDAndNum> curItems = new List<UIBagPanel.ItemIDAndNum>();

		private List<UIBagPanel.ItemIDAndNum> allItems = new List<UIBagPanel.ItemIDAndNum>();

		private List<UIBagPanel.ItemIDAndNum> equipItems = new List<UIBagPanel.ItemIDAndNum>();

		private List<UIBagPanel.ItemIDAndNum> chipItems = new List<UIBagPanel.ItemIDAndNum>();

		private List<UIBagPanel.ItemIDAndNum> heroChipItems = new List<UIBagPanel.ItemIDAndNum>();

		private List<UIBagPanel.ItemIDAndNum> otherItems = new List<UIBagPanel.ItemIDAndNum>();

		private Dictionary<int, int> items;

		public UI_BagUI m_BagScript;

		public Transform m_uiPos;

		public Transform m_buttonPos;

		/// <summary>
		/// One button per EnumFilter value, in declaration order; Selected casts a button's index
		/// to EnumFilter, so the array length and the enum must stay matched.
		/// </summary>
		public UIButton[] m_button_Filter = new UIButton[5];

		private List<GameObject> iconObjList = new List<GameObject>();

		public GameObject itemPos;

		public GameObject infoPos;

		public GameObject closeButton;

		public UIScrollView m_UIScrollView;

		public GameObject m_curCheck;

		/// <summary>
		/// Item to select again after ShowItemByIndex_1 redraws; this class only reads it.
		/// </summary>
		public int m_curItemID;

		public bool needRefreshBag;

		/// <summary>
		/// Rows the 60-icon pool covers at 4 columns (15 × 4 = 60); RefreshIcons limits shifts
		/// against it.
		/// </summary>
		public int maxRows = 15;

		public int maxColumns = 4;

		/// <summary>
		/// Row height, used both to place icons and, in RefreshIcons, to turn the scroll offset
		/// into a row count.
		/// </summary>
		public int spacing = 106;

		public int padding = 10;

		/// <summary>
		/// Index in curItems of the item shown by the ring's first icon; it stays a multiple of
		/// maxColumns because shifts move whole rows.
		/// </summary>
		private int curItemNum;

		/// <summary>
		/// Index in iconObjList of the icon that shows item curItemNum, i.e. where the ring starts.
		/// </summary>
		private int curObjNum;

		/// <summary>
		/// Total rows needed for curItems, rounded up.
		/// </summary>
		private int curAllLine;

		public UIBagPanel.EnumFilter curFilterPos;

		/// <summary>
		/// Set once the original positions below are cached, so SetScreenAdapt offsets from them
		/// instead of adding the delta again on each call.
		/// </summary>
		private bool bInitScreenAdapt;

		private Vector3 m_TopTitleVec3;

		private Vector3 m_itemInfoPosVec3;

		private Vector3 m_Panel_BagVec3;

		public enum EnumFilter
		{
			all,
			equip,
			chip,
			heroChip,
			other
		}

		public struct ItemIDAndNum
		{
			public int itemID;

			public int itemNum;
		}

		public UIBagPanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
		{
			bHistory = true;
			bFullScreenUI = true;
		}

		/// <summary>
		/// init must come first: it fetches UI_BagUI and sets itemPos, which MakeIcons uses as the
		/// icons' parent. The icons stay unfilled until ActiveComplete calls Selected.
		/// </summary>
		protected override void InitView()
		{
			this.init();
			this.AssortItem();
			this.MakeIcons();
			this.SetScreenAdapt();
		}

		public override void SetScreenAdapt()
		{
			if (this.m_BagScript == null)
			{
				return;
			}

			ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
			// Nothing moves when the adapter uses camera field of view rather than full screen.
			if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
			{
				return;
			}

			if (!this.bInitScreenAdapt)
			{
				this.bInitScreenAdapt = true;
				this.m_TopTitleVec3 = this.m_BagScript.m_TopTitle.transform.localPosition;
				this.m_itemInfoPosVec3 = this.m_BagScript.m_itemInfoPos.transform.localPosition;
				this.m_Panel_BagVec3 = this.m_BagScript.m_Panel_Bag.transform.localPosition;
			}

			// The title moves by the vertical delta; the item info moves right and the bag panel
			// left by the horizontal delta, each measured from its cached original.
			this.m_BagScript.m_TopTitle.transform.localPosition = new Vector3(this.m_TopTitleVec3.x, this.m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY, this.m_TopTitleVec3.z);
			this.m_BagScript.m_itemInfoPos.transform.localPosition = new Vector3(this.m_itemInfoPosVec3.x + screenAdapt.m_fAdaptDeltaX, this.m_itemInfoPosVec3.y, this.m_itemInfoPosVec3.z);
			this.m_BagScript.m_Panel_Bag.transform.localPosition = new Vector3(this.m_Panel_BagVec3.x - screenAdapt.m_fAdaptDeltaX, this.m_Panel_BagVec3.y, this.m_Panel_BagVec3.z);
		}

		protected override void ActiveComplete()
		{
			// Without a frame object nothing can be built, so even the base activation is skipped.
			if (this.frameObj == null)
			{
				return;
			}
			base.ActiveComplete();
			// Builds the view here when InitView ran before the frame's UI_BagUI could be found.
			if (this.m_BagScript == null)
			{
				this.m_BagScript = this.frameObj.GetComponent<UI_BagUI>();
				this.init();
				this.MakeIcons();
			}
			// Re-sorts on every activation so the lists match the current bag data.
			this.AssortItem();
			if (this.needRefreshBag)
			{
				this.needRefreshBag = false;
			}
			// Pressing the first button resets the filter to all and redraws from the top.
			this.Selected(this.m_button_Filter[0].gameObject);
			Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
		}

		public override void Active(object arg)
		{
			base.Active(arg);
		}

		private void init()
		{
			if (this.frameObj == null)
			{
				return;
			}
			this.m_BagScript = this.frameObj.GetComponent<UI_BagUI>();
			if (this.m_BagScript == null)
			{
				return;
			}
			this.m_uiPos = this.m_BagScript.m_Panel_Bag.transform;
			this.m_buttonPos = this.m_BagScript.m_buttons_Bag.transform;
			// Requires children named Button_Bag0 to Button_Bag4 under m_buttons_Bag.
			for (int i = 0; i < this.m_button_Filter.Length; i++)
			{
				this.m_button_Filter[i] = this.m_buttonPos.FindChild("Button_Bag" + i).GetComponent<UIButton>();
				UIEventListener.Get(this.m_button_Filter[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.Selected);
			}
			this.itemPos = this.m_BagScript.m_icons;
			this.infoPos = this.m_BagScript.m_itemInfoPos;
			this.closeButton = this.m_BagScript.m_Close_Bag;
			UIEventListener.Get(this.closeButton).onClick = new UIEventListener.VoidDelegate(this.ClosedView);
			this.m_UIScrollView = this.m_BagScript.m_ScrollView.GetComponent<UIScrollView>();
			// Rows are reused only when a drag ends, not while the view is moving.
			this.m_UIScrollView.onDragFinished = new UIScrollView.OnDragNotification(this.RefreshIcons);
		}

		private void MakeIcons()
		{
			// Destroys any earlier pool first, so repeated calls never stack icons.
			for (int i = 0; i < this.iconObjList.Count; i++)
			{
				Object.Destroy(this.iconObjList[i]);
			}
			this.iconObjList.Clear();
			// Creates the fixed pool of 60 icons; other code assumes this count, e.g. the selIndex < 60
			// check in ShowItemByIndex_1.
			for (int i = 0; i < 60; i++)
			{
				GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.itemPos);
				UIEquipPro uiequipPro = gameObject.AddComponent<UIEquipPro>();
				if (gameObject != null)
				{
					this.iconObjList.Add(gameObject);
				}
				// Places icon i at column i % maxColumns and row i / maxColumns; with 4 columns,
				// icon 9 lands at column 1, row 2.
				uiequipPro.SetIconPos(i % this.maxColumns, i / this.maxColumns, this.padding, this.spacing);
			}
		}

		private void AssortItem()
		{
			// Clearing in place keeps curItems, which refers to one of these lists, pointing at
			// the refreshed contents.
			this.allItems.Clear();
			this.equipItems.Clear();
			this.chipItems.Clear();
			this.heroChipItems.Clear();
			this.otherItems.Clear();
			this.items = UnitySystemConf.SystemData.m_BagData;
			foreach (KeyValuePair<int, int> keyValuePair in this.items)
			{
				CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID(keyValuePair.Key);
				int type = value_ByItemID.m_Type;
				UIBagPanel.ItemIDAndNum item;
				item.itemID = keyValuePair.Key;
				item.itemNum = keyValuePair.Value;
				// An item joins at most one filter list, and the first match wins; types outside
				// every filter end up only in allItems.
				if (this.CheckItemType(UIBagPanel.EnumFilter.equip, type))
				{
					this.equipItems.Add(item);
				}
				else if (this.CheckItemType(UIBagPanel.EnumFilter.chip, type))
				{
					this.chipItems.Add(item);
				}
				else if (this.CheckItemType(UIBagPanel.EnumFilter.heroChip, type))
				{
					this.heroChipItems.Add(item);
				}
				else if (this.CheckItemType(UIBagPanel.EnumFilter.other, type))
				{
					this.otherItems.Add(item);
				}
				// Every bag entry goes into allItems whatever its type, in dictionary enumeration
				// order.
				this.allItems.Add(item);
			}
		}

		public void Selected(GameObject index)
		{
			this.m_button_Filter[(int)this.curFilterPos].isEnabled = true;
			// Re-enables every button and finds the clicked one; if none matches, curFilterPos
			// keeps its old value.
			for (int i = 0; i < this.m_button_Filter.Length; i++)
			{
				this.m_button_Filter[i].isEnabled = true;
				if (index == this.m_button_Filter[i].gameObject)
				{
					this.curFilterPos = (UIBagPanel.EnumFilter)i;
				}
			}
			// The chosen filter's button is disabled, marking it as current so it cannot be
			// clicked again.
			this.m_button_Filter[(int)this.curFilterPos].isEnabled = false;
			this.ShowItemByIndex(this.curFilterPos);
		}

		public void ShowItemByIndex(UIBagPanel.EnumFilter tFilter)
		{
			switch (tFilter)
			{
			case UIBagPanel.EnumFilter.all:
				this.curItems = this.allItems;
				break;
			case UIBagPanel.EnumFilter.equip:
				this.curItems = this.equipItems;
				break;
			case UIBagPanel.EnumFilter.chip:
				this.curItems = this.chipItems;
				break;
			case UIBagPanel.EnumFilter.heroChip:
				this.curItems = this.heroChipItems;
				break;
			case UIBagPanel.EnumFilter.other:
				this.curItems = this.otherItems;
				break;
			}
			// Starts the pool over from item 0: icon i shows item i, so at most 60 items are
			// filled here, and RefreshIcons supplies the rest.
			for (int i = 0; i < this.iconObjList.Count; i++)
			{
				this.iconObjList[i].SetActive(false);
				if (i < this.curItems.Count)
				{
					this.iconObjList[i].SetActive(true);
					UIEquipPro uiequipPro = this.iconObjList[i].GetComponent<UIEquipPro>();
					if (!(uiequipPro == null))
					{
						uiequipPro.SetIconPos(i % this.maxColumns, i / this.maxColumns, this.padding, this.spacing);
						uiequipPro.SetInitialization(this.curItems[i].itemID, this.curItems[i].itemNum, this.infoPos, this.frameObj);
						// Counts above 9999 show as "9999+": 12000 becomes "9999+", while 9999
						// stays "9999".
						if (this.curItems[i].itemNum <= 9999)
						{
							this.iconObjList[i].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = this.curItems[i].itemNum.ToString();
						}
						else
						{
							this.iconObjList[i].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
						}
					}
				}
			}
			if (this.curItems.Count > 0)
			{
				// Selects the first item, which the first pooled icon shows after the refill
				// above.
				int num = 0;
				this.iconObjList[num].GetComponent<UIEquipPro>().ClickEvent(this.iconObjList[0]);
			}
			// Scrolls back to the top to match a pool that starts at item 0; both the transform
			// and the panel's clip offset are reset.
			this.m_UIScrollView.transform.localPosition = Vector3.zero;
			this.m_UIScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
			// Scrolling turns on only past five full rows: with 4 columns, 20 items fit without
			// it, and 21 enable it.
			if (this.curItems.Count > this.maxColumns * 5)
			{
				this.m_UIScrollView.enabled = true;
				this.m_BagScript.m_ScrollBar.SetActive(true);
			}
			else
			{
				this.m_UIScrollView.enabled = false;
				this.m_BagScript.m_ScrollBar.SetActive(false);
			}
			// Resets the ring so icon 0 holds item 0, the state the refill above created.
			this.curObjNum = 0;
			this.curItemNum = 0;
			// Rounds up: 21 items in 4 columns give 5 full rows plus 1, so 6.
			this.curAllLine = this.curItems.Count / this.maxColumns;
			if (this.curItems.Count % this.maxColumns > 0)
			{
				this.curAllLine++;
			}
		}

		private void RefreshIcons()
		{
			float y = this.m_UIScrollView.gameObject.transform.localPosition.y;
			// Rows the window should move: rows scrolled (y / spacing), minus 5, minus the row now
			// first in the pool. With y 1060, spacing 106 and curItemNum 0, that is 10 - 5 - 0 = 5
			// rows forward. The int cast truncates toward zero.
			int shiftRows = (int)(y / (float)this.spacing - 5f - (float)(this.curItemNum / this.maxColumns));
			// Keeps the window's last row within curAllLine. With 18 rows, first row 0 and 5 rows
			// wanted, 0 + 5 + 15 = 20 > 18, so excess is -2 and the shift shrinks to 3.
			if (this.curItemNum / this.maxColumns + shiftRows + this.maxRows > this.curAllLine)
			{
				int excess = this.curAllLine - this.curItemNum / this.maxColumns - shiftRows - this.maxRows;
				shiftRows += excess;
			}
			// Keeps the window's first row at or above 0, so a backward shift goes back at most to
			// row 0.
			if (this.curItemNum / this.maxColumns + shiftRows < 0)
			{
				int excess = shiftRows + this.curItemNum / this.maxColumns;
				shiftRows -= excess;
			}
			// Forward shift, only while items remain past the pool's end: icons at the ring start
			// are moved to the items after the window's end.
			if (shiftRows > 0 && this.curItemNum + this.iconObjList.Count < this.curItems.Count)
			{
				for (int i = 0; i < shiftRows * this.maxColumns; i++)
				{
					// Example: with curObjNum 0 and curItemNum 0, a shift of 3 moves icons 0 to 11
					// onto items 60 to 71.
					int itemIndex = this.curItemNum + i + this.iconObjList.Count;
					int iconIndex = (this.curObjNum + i) % this.iconObjList.Count;
					this.iconObjList[iconIndex].SetActive(true);
					this.iconObjList[iconIndex].GetComponent<UIEquipPro>().SetIconPos(itemIndex % this.maxColumns, itemIndex / this.maxColumns, this.padding, this.spacing);
					// Slots past the list's last item are placed but hidden.
					if (i + this.curItemNum + this.iconObjList.Count >= this.curItems.Count)
					{
						this.iconObjList[iconIndex].SetActive(false);
					}
					else
					{
						this.iconObjList[iconIndex].GetComponent<UIEquipPro>().SetInitialization(this.curItems[itemIndex].itemID, this.curItems[itemIndex].itemNum, this.infoPos, this.frameObj);
						if (this.curItems[itemIndex].itemNum <= 9999)
						{
							this.iconObjList[iconIndex].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = this.curItems[itemIndex].itemNum.ToString();
						}
						else
						{
							this.iconObjList[iconIndex].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
						}
					}
				}
				// Advances the window and the ring start together, so the icon at (curObjNum + k)
				// % 60 still shows item curItemNum + k.
				this.curItemNum += shiftRows * this.maxColumns;
				this.curObjNum = (this.curObjNum + shiftRows * this.maxColumns) % this.iconObjList.Count;
			}
			else if (shiftRows < 0 && this.curItemNum > 0)
			{
				// Backward: icons just before the ring start are moved to the rows just before the
				// window. With curObjNum 12 and a shift of 2, (12 + 60 - 8 + i) % 60 gives icons 4
				// to 11 for the 8 items before curItemNum.
				shiftRows = 0 - shiftRows;
				for (int i = 0; i < shiftRows * this.maxColumns; i++)
				{
					int itemIndex = this.curItemNum - shiftRows * this.maxColumns + i;
					int iconIndex = (this.curObjNum + this.iconObjList.Count - shiftRows * this.maxColumns + i) % this.iconObjList.Count;
					this.iconObjList[iconIndex].SetActive(true);
					this.iconObjList[iconIndex].GetComponent<UIEquipPro>().SetIconPos(itemIndex % this.maxColumns, itemIndex / this.maxColumns, this.padding, this.spacing);
					this.iconObjList[iconIndex].GetComponent<UIEquipPro>().SetInitialization(this.curItems[itemIndex].itemID, this.curItems[itemIndex].itemNum, this.infoPos, this.frameObj);
					if (this.curItems[itemIndex].itemNum <= 9999)
					{
						this.iconObjList[iconIndex].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = this.curItems[itemIndex].itemNum.ToString();
					}
					else
					{
						this.iconObjList[iconIndex].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
					}
				}
				this.curItemNum -= shiftRows * this.maxColumns;
				// Adds the pool size before the modulo so the ring start never goes negative.
				this.curObjNum = (this.curObjNum + this.iconObjList.Count - shiftRows * this.maxColumns) % this.iconObjList.Count;
			}
		}

		/// <summary>
		/// Maps a filter to the item m_Type values it accepts; all accepts every type.
		/// </summary>
		public bool CheckItemType(UIBagPanel.EnumFilter index, int type)
		{
			bool result = true;
			switch (index)
			{
			case UIBagPanel.EnumFilter.all:
				break;
			case UIBagPanel.EnumFilter.equip:
				if (type != 50)
				{
					result = false;
					break;
				}
				break;
			case UIBagPanel.EnumFilter.chip:
				if (type != 3)
				{
					result = false;
					break;
				}
				break;
			case UIBagPanel.EnumFilter.heroChip:
				if (type != 5)
				{
					result = false;
					break;
				}
				break;
			case UIBagPanel.EnumFilter.other:
				// The other filter takes several types; a type not listed in a case fails that
				// filter.
				if (type != 1 && type != 2 && type != 7 && type != 8 && type != 9 && type != 10 && type != 11)
				{
					result = false;
				}
				break;
			default:
				break;
			}
			return result;
		}

		public void ClosedView(GameObject go)
		{
			// Closes the item-source and item-info panels if they are open, then resets the scroll
			// before deactivating.
			UIItemFrom panel = Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM);
			if (panel.Actived)
			{
				panel.Back(this.frameObj);
			}
			UIItemInfo panel2 = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
			if (panel2.Actived)
			{
				panel2.ClosedItemView(null);
			}
			this.m_UIScrollView.transform.localPosition = Vector3.zero;
			this.m_UIScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
			base.DeActive();
			MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
			// The resource bar stays open in the main city and while the map's main list is open;
			// elsewhere it closes with the bag.
			if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
			}
			Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, string.Empty);
		}

		/// <summary>
		/// Re-sorts and redraws under the current filter without resetting the scroll window,
		/// unlike Selected.
		/// </summary>
		public void RefreshPanel()
		{
			this.AssortItem();
			this.ShowItemByIndex_1(this.curFilterPos);
		}

		public void ShowItemByIndex_1(UIBagPanel.EnumFilter tFilter)
		{
			switch (tFilter)
			{
			case UIBagPanel.EnumFilter.all:
				this.curItems = this.allItems;
				break;
			case UIBagPanel.EnumFilter.equip:
				this.curItems = this.equipItems;
				break;
			case UIBagPanel.EnumFilter.chip:
				this.curItems = this.chipItems;
				break;
			case UIBagPanel.EnumFilter.heroChip:
				this.curItems = this.heroChipItems;
				break;
			case UIBagPanel.EnumFilter.other:
				this.curItems = this.otherItems;
				break;
			}
			int selIndex = -1;
			for (int i = 0; i < this.iconObjList.Count; i++)
			{
				this.iconObjList[i].SetActive(false);
				// Unlike ShowItemByIndex, this keeps curItemNum, so icon i shows item curItemNum +
				// i and the view stays where it was scrolled.
				if (i + this.curItemNum < this.curItems.Count)
				{
					this.iconObjList[i].SetActive(true);
					UIEquipPro uiequipPro = this.iconObjList[i].GetComponent<UIEquipPro>();
					if (!(uiequipPro == null))
					{
						uiequipPro.SetIconPos((i + this.curItemNum) % this.maxColumns, (i + this.curItemNum) / this.maxColumns, this.padding, this.spacing);
						uiequipPro.SetInitialization(this.curItems[i + this.curItemNum].itemID, this.curItems[i + this.curItemNum].itemNum, this.infoPos, this.frameObj);
						if (this.curItems[i + this.curItemNum].itemNum <= 9999)
						{
							uiequipPro.numPos.GetComponent<UILabel>().text = this.curItems[i + this.curItemNum].itemNum.ToString();
						}
						else
						{
							uiequipPro.numPos.GetComponent<UILabel>().text = "9999+";
						}
						// Remembers which icon holds m_curItemID so that item is selected again
						// after the redraw; with no match, no click is sent.
						if (this.curItems[i + this.curItemNum].itemID == this.m_curItemID)
						{
							selIndex = i;
						}
					}
				}
			}
			if (selIndex >= 0 && selIndex < 60)
			{
				this.iconObjList[selIndex].GetComponent<UIEquipPro>().ClickEvent(this.iconObjList[selIndex]);
			}
			if (this.curItems.Count > this.maxColumns * 5)
			{
				this.m_UIScrollView.enabled = true;
				this.m_BagScript.m_ScrollBar.SetActive(true);
			}
			else
			{
				this.m_BagScript.m_ScrollBar.SetActive(false);
			}
			// Icon 0 now holds item curItemNum, so the ring start goes back to 0 while the window
			// keeps its place.
			this.curObjNum = 0;
			this.curAllLine = this.curItems.Count / this.maxColumns;
			if (this.curItems.Count % this.maxColumns > 0)
			{
				this.curAllLine++;
			}
			// Realigns the window with the current scroll offset, which matters when the list has
			// grown or shrunk.
			this.RefreshIcons();
		}
	}
}
