/*
 * Waits the given number of seconds in a coroutine on this component, then asks the
 * UIHeroEvolutionNew instance to refresh its effect.
 */
using UnityEngine;
using System.Collections;

public class UIHeroEvolutionNewEffect : MonoBehaviour
{
    public UIHeroEvolutionNewEffect()
    {

    }
    public void RefreshEffect_Delay(float delayTime)
    {
        StartCoroutine(DelayPlayEffect(delayTime));
    }
    IEnumerator DelayPlayEffect(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        UIHeroEvolutionNew.Instance().RefreshEffect();
    }
   
}
