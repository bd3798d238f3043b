using System;
using UnityEngine;

[Serializable]
public class Wiper : MonoBehaviour
{

    public Wiper()
    {
    }
    public virtual void Update()
    {
        if (!(this.transform.localPosition.x <= (float)-10.8))
        {
            this.transform.Translate(-26 * Time.deltaTime, (float)0, (float)0);
        }
        else
        {
            var resetX = (float)10.8;
            var position = this.transform.localPosition;
            position.x = resetX;
            this.transform.localPosition = position;
            this.gameObject.active = false;
        }
    }
    public virtual void Main()
    {
    }
}
