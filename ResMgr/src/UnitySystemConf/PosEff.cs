namespace UnitySystemConf
{
    /// <summary>
    /// A bone position on a unit's model; ObjectOption.PosDef2Transform maps each to its transform.
    /// </summary>
    public enum PosEff
    {
        BODY,
        HEAD,
        FOOT,
        LEFT_HAND,
        RIGHT_HAND,
        HEADBOX,
        ATTOB,
        ATTOB2,
        ATTOB3,
        ATTOB4,
        ATTOB5,
        ATTOB6,
        ATTOB7,
        ATTOB8,
        // Where a bullet starts, relative to its target (BulletBaseObject.createBullet).
        left,
        right,
        center,
        qianjiao,
        fangxiang1,
        fangxiang2,
        fangxiang3,
        fangxiang4,
        StaticRule,
        Quan2,
        DownMe,
        UpMe,
        Yd_MecertCenter,
        xujin,
    }
}
