/*
 * Each frame sets local position and Euler rotation from two noise generators sampled at game or
 * unscaled time, after Start initialises both.
 */
using UnityEngine;

namespace BrateLor.ParticleSystems
{
public class TransformNoise : MonoBehaviour
{
	public PerlinNoiseXYZ positionNoise;

	public PerlinNoiseXYZ rotationNoise;

	public bool unscaledTime;

	private float time;

	private void Start()
	{
		positionNoise.init();

		rotationNoise.init();
	}

	private void Update()
	{
		time = unscaledTime ? Time.unscaledTime : Time.time;

		transform.localPosition = positionNoise.GetXYZ(time);

		transform.localEulerAngles = rotationNoise.GetXYZ(time);
	}
}
}
