/*
 * Runs an enumerator as a coroutine on the owner, storing each value it yields in result, so a
 * caller that waits on coroutine can then read the last one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/* a class to enable yield return from a coroutine.
 */

public class CoroutineWithData
{
    public Coroutine coroutine { get; private set; }
    public object result;
    IEnumerator target;
    public CoroutineWithData(MonoBehaviour owner, IEnumerator target)
    {
        this.target = target;
        this.coroutine = owner.StartCoroutine(Run());
    }
    IEnumerator Run()
    {
        while (target.MoveNext())
        {
            result = target.Current;
            yield return result;
        }
    }
}
