/// <summary>
/// Small integer constants the table loaders index header rows and columns with.
/// </summary>
public static class CConstanctValue
{
    public const int ZeroValue = 0;
    public const int OneValue = 1;
    public const int TwoValue = 2;
    public const int ThreeValue = 3;
}
