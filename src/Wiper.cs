/*
 * Slides the object left at 26 units per second, then snaps it back to x = 10.8 and deactivates
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class Wiper : MonoBehaviour
{

    public virtual void Update()
    {
        if (!(this.transform.localPosition.x <= -10.8f))
        {
            this.transform.Translate(-26 * Time.deltaTime, 0, 0);
        }
        else
        {
            var position = this.transform.localPosition;
            position.x = 10.8f;
            this.transform.localPosition = position;
            // Deactivation stops Update, so the object waits at the right edge until reactivated.
            this.gameObject.active = false;
        }
    }
}
