/*
 * Shows one tutorial prompt at a time. Each public starter goes through display, which sets
 * myState, writes the text and schedules unDisplay after displayTime seconds. display cancels any
 * pending unDisplay first, so a prompt that replaces another still gets its full display time.
 */
using UnityEngine;

/// <summary>
/// Tutorial prompts: each shows its text for displayTime seconds; myState is the last prompt.
/// </summary>
public class TeachUI : MonoBehaviour {
	
	public enum STATE {
		wait,
		brake,
		handle,
		nitro,
		TitlToNitroTips,	//倾斜提示之后，等第一次落地显示氮气提示
		nitroTips,
		point
	}
	
	/// <summary>
	/// unDisplay does not reset this, so it keeps the last prompt after the text hides.
	/// </summary>
	public STATE myState = STATE.wait;
	
	public bool isFirstDropGround = false;
	
	public GUIText teachText;
	
	public float displayTime = 3f;
	
	public void init() {
		teachText.gameObject.active = false;
	}
	
	public void brakeStart() {
		display(STATE.brake, "Hold DOWN to brake before the drop.");
	}
	
	public void handleStart() {
		display(STATE.handle, "Hold UP to give it gas.");
	}
	
	public void NitroStart() {
		display(STATE.nitro, "Nitro gives a burst of speed on long straights.");
	}
	
	public void titlStart() {
		display(STATE.TitlToNitroTips, "Tilt to lean the bike in the air.");
	}
	
	public void NitroTipsStart() {
		display(STATE.nitroTips, "Good landing! Now use nitro to speed away.");
	}
	
	public void pointStart() {
		display(STATE.point, "Checkpoint! After a crash you go on from here.");
	}
	
	void display(STATE state, string text) {
		myState = state;
		teachText.text = text;
		teachText.gameObject.active = true;
		CancelInvoke("unDisplay");
		Invoke("unDisplay", displayTime);
	}
	
	public void unDisplay() {
		teachText.gameObject.active = false;
	}
}
