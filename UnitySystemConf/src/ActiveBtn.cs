/// <summary>
/// The activity entries; ListItem values are the active IDs of the ActiveDouble table (1 dark
/// hunting, 2 spring hunting, 3 hunter home).
/// </summary>
public class ActiveBtn
{
    public enum ListItem
    {
        DARKHUNTING = 1,
        SPRINGHUNTING = 2,
        HUNTER = 3,
    }
}
