/*
 * Wind-snow triggers switch a local snow wind on or off when the motor leaves them, choosing by
 * travel direction. While the wind is on, Update keeps the particle near the biker and hides the
 * scene snow. On a trigger marked isTriggerStart, FixedUpdate also pushes the motor along Z.
 * windSnowTrigger is the partner trigger whose isStart is set along with this one's.
 */
using UnityEngine;

public class WindSnowTrigger : BaseTrigger {
	
	public GameObject particle;
	
	bool isStart = false;
	
	public bool isTriggerStart = false;
	
	public float force;
	
	public WindSnowTrigger windSnowTrigger;
	
	public bool isNegativeDirectionSnowWind = false;
	
	/// <summary>
	/// Leaving a start trigger with z velocity 0 or more starts the wind, and with negative z
	/// velocity ends it; a non-start trigger does the reverse, so passing back through a zone
	/// undoes it.
	/// </summary>
	public override void trigger() {
		if(isTriggerStart) {
			if(ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z>=0) {
				snowStart();
			}
			else if(ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z<0) {
				snowEnd();
			}
		}
		else {
			if(ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z>=0) {
				snowEnd();
			}
			else if(ct_game.controler.ct_motor.myMotor.motorRigidbody.velocity.z<0) {
				snowStart();
			}
		}
	}
	
	void snowStart() {
		particle.active = true;
		// Play, the scene-snow end and the partner update happen only if the particle system
		// already reports playing once activated.
		if(particle.GetComponent<ParticleSystem>().isPlaying) {
			particle.GetComponent<ParticleSystem>().Play();
			
			isStart = true;
			ct_game.scene.snow.GetComponent<SnowParticle>().end();
			
			windSnowTrigger.isStart = true;
		}
	}
	
	void snowEnd() {
		isStart = false;
		particle.GetComponent<ParticleSystem>().Stop();
		particle.active = false;
		
		ct_game.scene.snow.GetComponent<SnowParticle>().start();
		
		windSnowTrigger.isStart = false;
	}
	
	void OnTriggerExit(Collider collider) {
		if(collider.gameObject.layer==LayerMask.NameToLayer("motor")
				&& GameData.isFail==false) {
			trigger();
		}
	}
	
	void Update() {
		if(isStart && GameData.isFail==false) {
			if(isNegativeDirectionSnowWind) {
				// The particle sits 5 above the biker root and at +6 Z for negative-direction
				// wind, or at -6 Z otherwise.
				particle.transform.position = ct_game.controler.ct_biker.myBiker.root.position + new Vector3(0,5,6);
			}
			else {
				particle.transform.position = 
								ct_game.controler.ct_biker.myBiker.root.position + new Vector3(0,5,-6);
			}
		}
		
	}
	
	void FixedUpdate() {
		
		if(isStart && GameData.isFail==false && isTriggerStart) {
			// The push is force scaled by motorAllMass: force 3 with motorAllMass 200 adds 600
			// along Z each physics step.
			ct_game.controler.ct_motor.myMotor.motorRigidbody.AddForce(
										new Vector3(0,0,force*ct_game.controler.ct_motor.myMotor.motorAllMass));
		}
		
	}
}
