/// <summary>
/// Signs of the named buttons. Level buttons use i * SMALL_MAP_COUNT + j, so these stay above that
/// range; GARAGE_MOTOR_LEVELUP_HEAD is the highest garage sign, its buttons count up from it.
/// </summary>
public class ButtonType {
	
	public const int CHOOSE_PAGE_LIST_BACKGROUND = 100;
	public const int CHOOSE_PAGE_BEFORE_LIST_INDEX = 101;
	public const int CHOOSE_PAGE_NEXT_LIST_INDEX = 102;
	public const int CHOOSE_PAGE_BEFORE_CHOOSE_PAGE = 103;
	
	public const int EXIT_YES_BUTTON = 110;
	public const int EXIT_NO_BUTTON = 111;
	public const int EXIT_MORE_GAME_BUTTON = 112;
	
	public const int GARAGE_NEXT_BUTTON = 120;
	public const int GARAGE_BEFORE_BUTTON = 121;
	public const int GARAGE_EXIT_BUTTON = 122;
	public const int GARAGE_UPGRADE_BUTTON = 123;
	public const int GARAGE_OK_AND_NEXT_BUTTON = 124;
	public const int GARAGE_BUY_BUTTON = 125;
	public const int GARAGE_MOTOR_BACKGROUND = 126;
	public const int GARAGE_MOTOR_LEVELUP_HEAD = 130;
}
