using UnityEngine;

/// <summary>
/// The rider: the bike prefab's child "biker", which rides on the body.
/// </summary>
public class CT_Biker : MonoBehaviour {
	
	public Controler controler;
	
	public MotorBiker motorBiker;
	
	public Transform myBiker;
	
	public void init() {
		myBiker = controler.ct_motor.myMotor.transform.Find("biker");
		motorBiker = myBiker.gameObject.AddComponent<MotorBiker>();
		motorBiker.controler = controler;
		controler.ct_motor.motorBiker = motorBiker;
	}
}
