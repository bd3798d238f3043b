/*
 * Destroys its GameObject on the first frame after its accumulated time exceeds 4 seconds.
 */
using System;

[Serializable]
public class TimedSelfDestruct : UnityEngine.MonoBehaviour
{
	public float timer;

	public virtual void Update()
	{
		timer += UnityEngine.Time.deltaTime;
		if (!(timer <= 4))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
