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
    }
}
