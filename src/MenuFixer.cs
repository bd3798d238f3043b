using System;

[Serializable]
public class MenuFixer : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform leftSide;

	public UnityEngine.Transform rightSide;

	public UnityEngine.Camera cameraLens;

	public virtual void Update()
	{
		while (cameraLens.WorldToViewportPoint(leftSide.position).x > 0)
		{
			UnityEngine.Vector3 vector = leftSide.position;
			float num = vector.x + 0.01f;
			UnityEngine.Vector3 vector2 = leftSide.position;
			vector2.x = num;
			leftSide.position = vector2;
			UnityEngine.Vector3 vector3 = rightSide.position;
			float num2 = vector3.x - 0.01f;
			UnityEngine.Vector3 vector4 = rightSide.position;
			vector4.x = num2;
			rightSide.position = vector4;
		}
		UnityEngine.Object.Destroy((UnityEngine.Object)this);
	}
}
