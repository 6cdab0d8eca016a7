/*
 * Forwards coroutine and delayed-invoke calls to the shared GameAllEx.Instance, so code elsewhere
 * can schedule work on that object through MonoMethodUtil.Instance.
 */
using System.Collections;
using UnityEngine;

internal class MonoMethodUtil
{
    public static MonoMethodUtil Instance = new MonoMethodUtil();

    public void StartCoroutine(IEnumerator routine)
    {
        GameAllEx.Instance.StartCoroutine(routine);
    }

    public void StopCoroutine(IEnumerator routine)
    {
        GameAllEx.Instance.StopCoroutine(routine);
    }

    public void StopAllCoroutine()
    {
        // Stops every coroutine running on GameAllEx.Instance, including ones not started through
        // this class.
        GameAllEx.Instance.StopAllCoroutines();
    }

    public void Invoke(string methodName,float time)
    {
        GameAllEx.Instance.Invoke(methodName,time);
    }

    public void CancelInvoke(string methodName)
    {
        GameAllEx.Instance.CancelInvoke(methodName);
    }
}
