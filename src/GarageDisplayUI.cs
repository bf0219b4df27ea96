using UnityEngine;

/// <summary>
/// Garage screen: shows one bike at a time with its price and four stat levels, buys bikes and
/// upgrades them (pending levels are paid together). A bought bike on show becomes the race's
/// bike. index 0 came from the menu, 1 is on the way to a race.
/// </summary>
public class GarageDisplayUI : MonoBehaviour {
	
	public MainUI mainUI;
	public LoadingUI loadingUi;
	public GarageClickUI garageClickUI;
	public RotateCamera rotateCamera;
	public GarageMotorLevelUp garageMotorLevelUp;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public GameObject allObj;			//改装界面
	public GameObject upgradeObj;		//升级面板
	public GameObject[] motorObj = new GameObject[AdjustData.MOTOR_ALL_NUMBER];
	
	public GUIText motorNameText;
	public GUIText priceText;
	public GUIText[] levelText = new GUIText[AdjustData.MOTOR_ALL_NUMBER - 1];	//速度 加速 稳定 重试
	public GUIText costText;
	public GUIText tipsText;
	
	public int index;
	public bool isDisplay = false;
	public int displayMotorIndex;
	
	// 每项等待付款的升级数和总价
	public int[] levelProgessExtra = new int[AdjustData.MOTOR_ALL_NUMBER - 1];
	public int levelUpAllCost;
	
	/// <summary>
	/// Once at menu init: the garage starts hidden, the race's bike is the one on show.
	/// </summary>
	public void makeMotor(){
		garageMotorLevelUp = new GarageMotorLevelUp(this);
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++){
			motorObj[i].SetActiveRecursively(i == GameData.motorIndex);
		}
		allObj.SetActiveRecursively(false);
	}
	
	public void getCommonUI(){
		
		// Loaded once; it shows only while the garage does.
		if(commonClickObj == null){
			commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj = Instantiate(commonClickObj) as GameObject;
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickUI.init();
			commonClickUI.setSign(45);
			commonClickUI.garageDisplayUi = this;
		}
		commonClickObj.SetActiveRecursively(isDisplay);
		commonClickUI.display();
	}
	
	public void displayGarage(int index){
		this.index = index;
		isDisplay = true;
		allObj.SetActiveRecursively(true);
		tipsText.gameObject.active = false;
		getCommonUI();
		
		displayMotorIndex = GameData.motorIndex;
		unDisplayUpgrade();
		rotateCamera.startLookAtMotor();
	}
	
	public void unDisplayGarage(){
		isDisplay = false;
		allObj.SetActiveRecursively(false);
		commonClickObj.SetActiveRecursively(false);
		rotateCamera.startRotate();
	}
	
	public void displayThisMotor(){
		int m = displayMotorIndex;
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++){
			motorObj[i].SetActiveRecursively(i == m);
		}
		
		motorNameText.text = AdjustData.motorName[m];
		garageClickUI.buyMotorPic.gameObject.active = !FileData.isMotorBuy(m);
		if(FileData.isMotorBuy(m)){
			priceText.text = "Bought";
			// 显示已购买的车就选中它
			GameData.motorIndex = m;
			GameData.motorSpeedLevel = FileData.motorLevel[m, 0];
			GameData.motorAccLevel = FileData.motorLevel[m, 1];
			GameData.stablityLevel = FileData.motorLevel[m, 2];
			GameData.retryCountLevel = FileData.motorLevel[m, 3];
		}else{
			priceText.text = AdjustData.motorPrice[m] + "";
		}
		
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++){
			levelText[i].text = FileData.motorLevel[m, i] + "";
			if(levelProgessExtra[i] > 0){
				levelText[i].text += "+" + levelProgessExtra[i];
			}
			levelText[i].text += "/" + AdjustData.MOTOR_TOP_LEVEL;
		}
		costText.text = "Cost: " + levelUpAllCost;
	}
	
	public void buyMotor(){
		int price = AdjustData.motorPrice[displayMotorIndex];
		if(FileData.coinCount < price){
			displayTips("Not enough coins!");
			return;
		}
		FileData.setCoinCount(FileData.coinCount - price);
		FileData.setMotorBuy(displayMotorIndex);
		commonClickUI.display();
		displayThisMotor();
	}
	
	public void displayUpgrage(){
		garageClickUI.state = 1;
		upgradeObj.SetActiveRecursively(true);
		garageClickUI.beforePic.gameObject.active = false;
		garageClickUI.nextPic.gameObject.active = false;
		displayThisMotor();
	}
	
	/// <summary>
	/// Closing the panel drops the levels not paid for.
	/// </summary>
	public void unDisplayUpgrade(){
		garageClickUI.state = 0;
		upgradeObj.SetActiveRecursively(false);
		garageClickUI.beforePic.gameObject.active = true;
		garageClickUI.nextPic.gameObject.active = true;
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++){
			levelProgessExtra[i] = 0;
		}
		levelUpAllCost = 0;
		displayThisMotor();
	}
	
	// levelUpPrice[n] is the price of going from level n to n+1.
	public void addLevelUpThisLevel(int stat){
		levelUpAllCost += AdjustData.levelUpPrice[FileData.motorLevel[displayMotorIndex, stat] + levelProgessExtra[stat]];
		levelProgessExtra[stat]++;
		displayThisMotor();
	}
	
	public void removeLevelUpThisLevel(int stat){
		levelProgessExtra[stat]--;
		levelUpAllCost -= AdjustData.levelUpPrice[FileData.motorLevel[displayMotorIndex, stat] + levelProgessExtra[stat]];
		displayThisMotor();
	}
	
	public void accountCost(){
		if(FileData.coinCount < levelUpAllCost){
			displayTips("Not enough coins!");
			return;
		}
		FileData.setCoinCount(FileData.coinCount - levelUpAllCost);
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++){
			FileData.setMotorLevel(displayMotorIndex, i, FileData.motorLevel[displayMotorIndex, i] + levelProgessExtra[i]);
			levelProgessExtra[i] = 0;
		}
		levelUpAllCost = 0;
		commonClickUI.display();
		displayThisMotor();
	}
	
	// amount in degrees, from the drag on the bike's background
	public void rotateMotor(float amount){
		motorObj[displayMotorIndex].transform.Rotate(Vector3.up, amount);
	}
	
	// The bike stays at the angle the drag left it.
	public void stopRotateMotor(){
		
	}
	
	public void displayTips(string str){
		CancelInvoke("unDisplayTips");
		tipsText.text = str;
		tipsText.gameObject.active = true;
		Invoke("unDisplayTips", 1.6f);
	}
	
	public void unDisplayTips(){
		tipsText.gameObject.active = false;
	}
}
