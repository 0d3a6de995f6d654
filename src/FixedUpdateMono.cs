/*
 * Runs an action once on the next physics step by spawning a prefab object that then destroys
 * itself.
 */
using UnityEngine;
using System;

public class FixedUpdateMono : MonoBehaviour {
    private Action fun;
    public static void act(Action fun)
    {
        FixedUpdateMono f=((GameObject)Instantiate(Resources.Load("Prefabe/Util/Mono"))).GetComponent<FixedUpdateMono>();
        f.fun=fun;
    }

    void FixedUpdate () {
        fun();
        Destroy(gameObject);
    }
}
