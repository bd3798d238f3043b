using System;
using UnityEngine;

[Serializable]
public class SelfDestruct : MonoBehaviour
{

    public float timer = (float)0;
    public SelfDestruct()
    {
    }
    public virtual void Update()
    {
        this.timer = this.timer + Time.deltaTime;
        if (!(this.timer <= (float)0.5))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
