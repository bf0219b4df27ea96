/// <summary>
/// Upgrade limits of the bike the garage shows: no stat goes past AdjustData.MOTOR_TOP_LEVEL.
/// </summary>
public class GarageMotorLevelUp {
	
	private GarageDisplayUI garageDisplayUi;
	
	public GarageMotorLevelUp(GarageDisplayUI garageDisplayUi){
		this.garageDisplayUi = garageDisplayUi;
	}
	
	// extra: levels of this stat already waiting to be paid
	public bool isThisLevelCanLevelUp(int stat, int extra){
		return FileData.motorLevel[garageDisplayUi.displayMotorIndex, stat] + extra < AdjustData.MOTOR_TOP_LEVEL;
	}
	
	public bool isThisMotorAllLevel(){
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++){
			if(FileData.motorLevel[garageDisplayUi.displayMotorIndex, i] < AdjustData.MOTOR_TOP_LEVEL){
				return false;
			}
		}
		return true;
	}
}
