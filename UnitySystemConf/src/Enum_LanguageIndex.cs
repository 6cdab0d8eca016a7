/// <summary>
/// IDs of the tip texts that MessageTip shows; the number is the ID.
/// </summary>
public enum Enum_LanguageIndex
{
    languageIndex_10025 = 10025,
    languageIndex_10038 = 10038,
    languageIndex_10039 = 10039,
    languageIndex_10041 = 10041,
}
