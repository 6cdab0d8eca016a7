/// <summary>
/// Draw types of the Luckdraw table (as UI_HeroLuckDraw.BarType): 1 is the normal draw.
/// </summary>
public static class Luckdraw
{
    public const int TYPE_NORMAL = 1;
}
