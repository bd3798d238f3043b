/// <summary>
/// Fades the renderer's material alpha each frame: "in" waits one second, lowers alpha, then
/// deactivates the object at zero, while "out" raises alpha and clamps it at 1.
/// </summary>
[System.Serializable]
public class Fadein : UnityEngine.MonoBehaviour
{
	public float timer;

	public string fadeType;

	public Fadein()
	{
		fadeType = "in";
	}

	public virtual void Update()
	{
		timer += UnityEngine.Time.deltaTime;
		if (!(timer <= 1) && fadeType == "in")
		{
			UnityEngine.Color color = renderer.material.color;
			color.a -= 1f * UnityEngine.Time.deltaTime;
			renderer.material.color = color;
			if (!(renderer.material.color.a > 0))
			{
				timer = 0f;
				gameObject.active = false;
			}
		}
		else
		{
			if (fadeType == "out")
			{
				UnityEngine.Color color2 = renderer.material.color;
				// At 0.8 per second, alpha goes from 0 to 1 in 1.25 seconds.
				color2.a += 0.8f * UnityEngine.Time.deltaTime;
				renderer.material.color = color2;
				if (!(renderer.material.color.a < 1))
				{
					UnityEngine.Color color3 = renderer.material.color;
					color3.a = 1f;
					renderer.material.color = color3;
				}
			}
		}
	}
}
