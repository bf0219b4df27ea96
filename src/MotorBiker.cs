using UnityEngine;

/// <summary>
/// On the rider. breakUp ends the ride; after the crash the race goes on from the last
/// checkpoint, which GamingStorageData keeps.
/// </summary>
public class MotorBiker : MonoBehaviour {
	
	public Controler controler;
	
	/// <summary>
	/// Once only while racing. Input waits 2 s for the crash, then the race reloads.
	/// </summary>
	public void breakUp() {
		if(!GameData.isStart || GameData.isFail || GameData.isOver) {
			return;
		}
		GameData.isFail = true;
		
		controler.ct_motor.myMotor.isDie = true;
		controler.ct_motor.myMotor.endRotate();
		
		if(GameData.isInSea) {
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.FAIL_ENVIRONMENT);
		}
		else {
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.BOY_HIT);
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.BONES_CRASH);
		}
		
		CT_Mission.dieCount++;
		CT_Mission.isGoOn = true;
		
		controler.dieClickUI.isLimit = true;
		Invoke("crashOver", 2f);
	}
	
	public void crashOver() {
		controler.dieClickUI.isLimit = false;
		GameData.isRestartScene = 1;
		controler.loadingUI.displayLoading(2);
		controler.myAudio.stopAllSound();
	}
}
