/// <summary>
/// Head types of the PlayerHead table: 1 the head picture, 2 its frame.
/// </summary>
public enum Enum_HeadType
{
    HeadType_Head = 1,
    HeadType_FrameHead = 2,
    frame_head = HeadType_FrameHead,
}
