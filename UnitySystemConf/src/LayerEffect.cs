/// <summary>
/// How a stacking effect shows its layers (CData_effect m_LayerEff). Below 1 there are no layer
/// visuals; EFFECT picks the effect named with the layer number appended, OUT keeps and adds up
/// the visuals of every stacked state.
/// </summary>
public enum LayerEffect
{
    EFFECT = 1,
    OUT = 2,    // 有层且表现叠加
}
