/// <summary>
/// Grows BG while the camera is active until edgeFinder's viewport x reaches 0 or less; menuBG,
/// true by default, only scales it, and gameBG, used only when menuBG is false, also lowers it.
/// </summary>
[System.Serializable]
public class BGFixer : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform edgeFinder;

	public UnityEngine.Camera cameraLens;

	public UnityEngine.Transform BG;

	public bool menuBG;

	public bool gameBG;

	public BGFixer()
	{
		menuBG = true;
	}

	public virtual void Update()
	{
		if (cameraLens.gameObject.active)
		{
			if (menuBG)
			{
				// Each step adds 0.03 to every axis, and the whole loop runs within one frame, so
				// it ends only if scaling moves edgeFinder.
				while (cameraLens.WorldToViewportPoint(edgeFinder.position).x > 0)
				{
					BG.localScale = BG.localScale + new UnityEngine.Vector3(0.03f, 0.03f, 0.03f);
				}
			}
			else
			{
				if (gameBG)
				{
					while (cameraLens.WorldToViewportPoint(edgeFinder.position).x > 0)
					{
						BG.localScale = BG.localScale + new UnityEngine.Vector3(0.03f, 0.03f, 0.03f);
						UnityEngine.Vector3 bgPosition = BG.position;
						// Each step also drops BG by 0.01 on y alongside the 0.03 scale increase.
						bgPosition.y -= 0.01f;
						BG.position = bgPosition;
					}
				}
			}
		}
	}
}
