using System;
using UnityEngine;

[Serializable]
public class TutorialBalloon : MonoBehaviour
{

    public TutorialBalloon()
    {
    }
    public virtual void Update()
    {
        if (this.transform.localScale.x != (float)1)
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3((float)1, (float)1, (float)1), (float)8 * Time.deltaTime);
        }
    }
    public virtual void Main()
    {
    }
}
