/*
 * Eases the object's local scale toward one each frame, as a grow-in effect.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialBalloon : MonoBehaviour
{

    public virtual void Update()
    {
        if (this.transform.localScale.x != 1)
        {
            // This closes 8×deltaTime of the remaining gap per frame, about 13% at 60 fps.
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, Vector3.one, 8 * Time.deltaTime);
        }
    }
}
