/// <summary>
/// Sound ids; NULL is 0 so a default value means no sound.
/// </summary>
public enum STATE_AUDIO_NAME
{
	NULL = 0,
	ENGINE,
	FAIL_ENVIRONMENT,
	BOY_HIT,
	BONES_CRASH
}
