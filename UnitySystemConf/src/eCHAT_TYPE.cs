/// <summary>
/// Who a chat message is from (ChatMsgClient.m_ucChatFrom): 0 the player, 1 the friend.
/// </summary>
public enum eCHAT_TYPE
{
    M_Friend = 1,
}
