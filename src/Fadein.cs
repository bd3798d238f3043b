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
			float num = ((UnityEngine.Component)this).renderer.material.color.a - 1f * UnityEngine.Time.deltaTime;
			UnityEngine.Color color = ((UnityEngine.Component)this).renderer.material.color;
			color.a = num;
			((UnityEngine.Component)this).renderer.material.color = color;
			if (!(((UnityEngine.Component)this).renderer.material.color.a > 0))
			{
				timer = 0f;
				((UnityEngine.Component)this).gameObject.active = false;
			}
		}
		else
		{
			if (fadeType == "out")
			{
				float num2 = ((UnityEngine.Component)this).renderer.material.color.a + 0.8f * UnityEngine.Time.deltaTime;
				UnityEngine.Color color2 = ((UnityEngine.Component)this).renderer.material.color;
				color2.a = num2;
				((UnityEngine.Component)this).renderer.material.color = color2;
				if (!(((UnityEngine.Component)this).renderer.material.color.a < 1))
				{
					float num3 = 1f;
					UnityEngine.Color color3 = ((UnityEngine.Component)this).renderer.material.color;
					color3.a = num3;
					((UnityEngine.Component)this).renderer.material.color = color3;
				}
			}
		}
	}
}
