using UnityEngine;

/// <summary>
/// Starts and stops the ParticleSystem on its object (the scene's snow, the bike's dirt).
/// </summary>
public class SnowParticle : MonoBehaviour {
	
	public void start() {
		GetComponent<ParticleSystem>().Play();
	}
	
	public void end() {
		GetComponent<ParticleSystem>().Stop();
	}
}
