/// <summary>
/// Keys of the SDK's tracking states (SdkConector.GetAdustState / SetAdustState).
/// </summary>
public enum Adjust_Type
{
    AT_Access = 0,
}
