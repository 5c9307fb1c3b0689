/*
 * Runs the race start. It spawns a copy of the go object and waits one second in total. It then
 * sets Controller.can_play and removes that copy, and four seconds later it destroys its own
 * object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CountDown : MonoBehaviour
{
    public GameObject three;
    public GameObject two;
    public GameObject one;
    public GameObject go;
    public GameObject buttons;

    public CountDown()
    {
    }

    public virtual IEnumerator Start()
    {
        GameObject go_clone = UnityEngine.Object.Instantiate<GameObject>(go);
        yield return new WaitForSeconds(0.6f);
        yield return new WaitForSeconds(0.4f);
        Controller.can_play = true;
        UnityEngine.Object.Destroy(go_clone.gameObject);
        yield return new WaitForSeconds(4f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
