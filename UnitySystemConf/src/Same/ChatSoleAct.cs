/*
 * Wires a single button, found on the panel's frame object when the view is built, to open the
 * player chat frame in private chat mode through the UI manager.
 */
using UnityEngine;

	/// <summary>
	/// Panel with a single button that opens private chat.
	/// </summary>
	internal class ChatSoleAct : UIBasePanel
	{
		private UI_ChatSoloActUI m_uiChatSoleAct;

		public ChatSoleAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
		{
		}

		protected override void InitView()
		{
			base.InitView();
			// The frame object must carry a UI_ChatSoloActUI component whose button field is set,
			// or registering the click handler fails.
			this.m_uiChatSoleAct = this.FrameObj.GetComponent<UI_ChatSoloActUI>();
			UIEventListener.Get(this.m_uiChatSoleAct.m_Button_ChatSoloAct).onClick = new UIEventListener.VoidDelegate(this.OnChatSoleActClicked);
		}

		public void OnChatSoleActClicked(GameObject go)
		{
			// PrivateChat is passed as the activation argument for the chat frame.
			Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.PrivateChat, true, eUIPrioType.Prio_Default);
		}
	}
