/// <summary>
/// What the black-bar screen (UI_BlackLinePanel) shows: a tween group number of its bar tweens, or
/// BgScreen for the plain black background.
/// </summary>
public enum BlackLineTweenGroup
{
    AutoPlay = 0,
    Sequence1 = 1,
    BgScreen = 100,
}
