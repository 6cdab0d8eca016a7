using UnityEngine;

/// <summary>
/// Values must match the layer indices set in the Unity project's layer settings; Unity allows 0 to
/// 31 and reserves 0 to 7, which is why custom layers start at 8.
/// </summary>
public enum GameLayer
{
    Default = 0,
    gameControl = 8,
    player = 9,
    monster = 10,
    GameUI = 11,
    hurtEffect = 12,
    PlayerTrigger = 13,
    background = 14,
    touchCollider = 15,
    environment = 16,
    effect = 17,
    terrain = 18,
    SkillCamera = 19,
    SkillBG = 20,
    UIEffect = 21,
    UI_2D_Info = 22,
    BossBornCamera = 23,
    /// <summary>
    /// Layer masks are built as 1 &lt;&lt; value, so changing a number moves the object into a
    /// different mask.
    /// </summary>
    LightAndTerrainFilter = 24, 
}

/// <summary>
/// The order follows login progress, from server selection to having a character in the main city.
/// </summary>
public enum GameState
{
    NotInGame,//未进入游戏，登录或选择服务器界面
    NotCreatePlayer,//已进主城，未创建角色
    AlreadyInGame,//已在主城
}
public enum MapType
{
    None,
    Flatland,
}
public enum MapSource
{
	none,

	mainCity,   // 主城
	task,       // 任务
	battle,		// 战斗场景
	map,        // 世界地图     改为 旷野

	item,       // 道具 如：地图

}
/// <summary>
/// KF_ActiveSkill is pinned to zero; the later members count up from it, so their order fixes their
/// values.
/// </summary>
public enum KeyFrameType
{
    KF_ActiveSkill = 0,//主被动技能教学
    KF_BenchHero,//上阵英雄教学
    KF_FindTarget,//重要目标指引
    KF_Version,//资源版本
}
public struct LevelupData
{
    public Vector3 m_Vc3;
}
public struct IconFW
{
    public int _id;
    public DescTipType _type;
    public Transform _tran;
}


public enum HeroCampType
{
    none,
    light,//光明阵营
    dark, //黑暗阵营
}
public enum HurtType
{
    none,
    dot,//持续伤害
    multiple,//多击
    one,//单击
    normal,//普通的
    GROUND,//地面技
    REMOTE,//远程技
    HAND,//近程技
}
/// <summary>
/// 吃经验类型
/// </summary>
internal struct HeroExpListData
{
    public int mID;//英雄ID
    public Enum_EatExpType EatExpType;//经验类型 
}
public struct GrayScaleEff
{
    public NoParamScript np;
    public float rampOffset;
    public GrayscaleEffect grayscaleEff;
}
/// <summary>
/// Values start at 1, leaving zero free for a default or empty weapon field.
/// </summary>
public enum GunID
{
	TuFu = 1,  //土系专武
	YingJi = 2,  //影刻专武
	ShuangShengHua = 3,  //雷系专武
	ManShuShaHua = 4,  //火系专武
}
public struct GunInfo
{
	/// <summary>
	/// A byte, so the level is limited to the range 0 to 255.
	/// </summary>
	public byte m_ucGunLv;
	public uint m_uiSkillID;
}
