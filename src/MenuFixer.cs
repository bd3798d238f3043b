/*
 * On its first Update, shifts leftSide by +0.01 and rightSide by -0.01 on x each step until
 * leftSide's viewport x is 0 or less, then removes this component so it acts once.
 */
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
			UnityEngine.Vector3 leftPosition = leftSide.position;
			leftPosition.x += 0.01f;
			leftSide.position = leftPosition;
			UnityEngine.Vector3 rightPosition = rightSide.position;
			rightPosition.x -= 0.01f;
			rightSide.position = rightPosition;
		}
		UnityEngine.Object.Destroy(this);
	}
}
