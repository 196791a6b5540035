using UnityEngine;

namespace BrateLor.ParticleSystems
{
/// <summary>
/// Smooth noise on three axes, each centred on zero and as wide as its amplitude either way.
/// init picks a random place in the noise for each axis, so two users do not move alike.
/// </summary>
[System.Serializable]
public class PerlinNoiseXYZ
{
	public Vector3 amplitude;

	public Vector3 frequency = Vector3.one;

	private Vector3 offset;

	public void init()
	{
		offset = new Vector3(Random.Range(0f, 1000f), Random.Range(0f, 1000f), Random.Range(0f, 1000f));
	}

	public Vector3 GetXYZ(float time)
	{
		return new Vector3(Axis(amplitude.x, frequency.x, offset.x, time), Axis(amplitude.y, frequency.y, offset.y, time), Axis(amplitude.z, frequency.z, offset.z, time));
	}

	private float Axis(float axisAmplitude, float axisFrequency, float axisOffset, float time)
	{
		return (Mathf.PerlinNoise(axisOffset + time * axisFrequency, axisOffset) - 0.5f) * 2f * axisAmplitude;
	}
}
}
