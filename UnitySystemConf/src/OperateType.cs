/// <summary>
/// What a state effect does: m_OperEnum of the effect table.
/// </summary>
public enum OperateType
{
    OT_DAMAGE = 1,              //伤害
    OT_CURE = 2,                //恢复
    OT_VIGOR_ADD = 3,           //加怒气
    OT_VIGOR_SUB = 4,           //减怒气
    OT_CHANGE_PROERTY = 5,      //修改属性
    OT_CHANGE_INTER_HIT = 6,    //持续伤害、恢复、怒气改变
    OT_MOVE = 7,                //移动
    OT_PROTECTOR = 8,           //护盾
    OT_STATE = 9,               //特殊状态
    OT_REBOUND = 10,            //反弹伤害
    OT_SAVEHURT = 11,           //伤害保存
    OT_DIZZINESS = 12,          //眩晕
}
