/// <summary>
/// Layers the battle puts its own objects on, as GameLayer indices: props carried by a unit go
/// with the units, the panel over a unit with the 2D info drawn in the scene.
/// </summary>
public enum Layer
{
    Battle = GameLayer.player,
    BattleUIPanel = GameLayer.UI_2D_Info,
}
