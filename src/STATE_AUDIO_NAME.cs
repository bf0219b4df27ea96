public partial class Audio {
/// <summary>
/// Sound identifiers passed to playSound; MainUI uses GUI_BUTTON and GUI_BACKGROUND.
/// </summary>
public enum STATE_AUDIO_NAME
{
	NULL = 0,
	ENGINE,
	FAIL_ENVIRONMENT,
	BOY_HIT,
	BONES_CRASH,
	GUI_BUTTON,
	GUI_BACKGROUND,
	GUI_UPGRADE,
	MOTOR_DROP,
	UI_COUNT_DOWN_FIRST,
	UI_COUNT_DOWN_SECOND,
	UI_COUNT_DOWN_OTHER
}
}
