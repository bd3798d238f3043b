using System;

[Serializable]
public class colliderAssignment
{
	public UnityEngine.GameObject GO;

	public UnityEngine.Vector3 scale;

	public UnityEngine.Vector3 centerPoint;
}
