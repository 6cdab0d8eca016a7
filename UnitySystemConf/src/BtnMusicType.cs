/// <summary>
/// Button sounds; CTools.GetMusicNameByType gives each one's sound file.
/// </summary>
public enum BtnMusicType
{
    BtnMusic_Press,     //点击
    BtnMusic_back,      //返回
    Music_GetItem,      //获得物品
}
