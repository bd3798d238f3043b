/*
 * Destroys its own GameObject once accumulated frame time exceeds half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDestruct : MonoBehaviour
{

    /// <summary>
    /// A negative starting value lengthens the delay before destruction.
    /// </summary>
    public float timer = 0;
    public virtual void Update()
    {
        this.timer = this.timer + Time.deltaTime;
        if (!(this.timer <= 0.5f))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
