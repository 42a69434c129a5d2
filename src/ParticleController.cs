/*
 * Caches the attached particle system in Start, so playParticleEffect and stopParticleEffect need
 * Start to have run first.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
	private ParticleSystem _particleSystem;
	
	void Start ()
	{
		_particleSystem = particleSystem;
	}
	
	public void playParticleEffect()
	{
		_particleSystem.Play();
	}
	
	public void stopParticleEffect()
	{
		_particleSystem.Stop();
	}
}
