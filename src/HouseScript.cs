/*
 * Per-house data holder defaulting to a cash value of 47 and a "cash" reward, with looted and
 * survivor false.
 */
using System;

[Serializable]
public class HouseScript : UnityEngine.MonoBehaviour
{
	public int cashValue;

	public string reward;

	public UnityEngine.Texture2D altTexture;

	public bool looted;

	public bool survivor;

	public HouseScript()
	{
		cashValue = 47;
		reward = "cash";
	}
}
