/*
 * Adds each frame's elapsed time to a counter and destroys its own GameObject once destroyAfter
 * seconds have passed.
 */
using System;
using UnityEngine;
[Serializable]
[AddComponentMenu("RenvaRen/Scripts/Destroy Timer Script")]
public class DestroyTimer : MonoBehaviour
{
    public float destroyAfter = 7;
    float timer;
    public void Update()
    {
        timer += Time.deltaTime;
        if (!(destroyAfter > timer))
            Destroy(gameObject);
    }
}
