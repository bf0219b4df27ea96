/*
 * Handles the garage screen's buttons: browsing motors, buying, and an upgrade panel where
 * level-up steps are added or removed per row and then paid for. findTransform attaches click or
 * drag components and routes them to the touch, tap, leave and drag handlers, which do nothing
 * while a purchase is open. state selects the active layer: 0 is the garage view and any other
 * value is the upgrade panel, and the exit, upgrade, ok-and-next and Escape handling branch on it.
 * garageDisplayUi.index decides whether leaving returns to the main menu or goes through loading.
 */
using UnityEngine;

public class GarageClickUI : BaseUILogic {

    /*
     GarageClickUI 是游戏中处理车描述界面的按钮集合的逻辑处理
     */

    #region Variables

    public GarageDisplayUI garageDisplayUi;

    public GUITexture nextPic;      // 下一个车
    public GUITexture beforePic;    // 上一个车
    public GUITexture upgragePic;  //升级按钮
    public GUITexture exitPic;     // 退出按钮
    public GUITexture ok_nextPic;
    public GUITexture buyMotorPic; // 购买按钮
    public GUITexture motorBackgroundPic;

    /// <summary>
    /// Two pictures per upgrade row, with MOTOR_ALL_NUMBER - 1 rows: even slots add a level-up step
    /// and odd slots remove one.
    /// </summary>
    public GUITexture[] leveUpPic = new GUITexture[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];

    private ClickButton buyMotorButton;
    private ClickButton beforeButton;
    private ClickButton nextButton;
    private ClickButton upgradeButton;
    private ClickButton exitButton;
    private ClickButton ok_nextButton;
    private ClickButton[] levelUpButton = new ClickButton[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
    private ListButtonAcross motorBackground;

    // 当前正在运算的层次
    public int state = 0;

    #endregion

    #region Functions
    #endregion

    #region Basics

    void Start() {
        init();
    }

    void Update() {
        // Escape does what the exit button does in each state, unless a purchase is open or the
        // garage is hidden.
        if (garageDisplayUi.isDisplay && Input.GetKeyDown(KeyCode.Escape) && !garageDisplayUi.commonClickUI.isPurchase) {
            if (state == 0) {
                // An index of 0 returns to the main menu; any other value leaves through the
                // loading screen with argument 0.
                if (garageDisplayUi.index == 0) {
                    garageDisplayUi.unDisplayGarage();
                    garageDisplayUi.mainUI.displayMain();
                }
                else {
                    garageDisplayUi.unDisplayGarage();

                    garageDisplayUi.loadingUi.displayLoading(0);
                }
            }
            else {
                garageDisplayUi.unDisplayUpgrade();
            }
        }
    }
    #endregion

    #region Button relate

    public override void findTransform() {

        #region Garage water with out level up

        // The arrows and the exit button get the cube press animation and extra hit rects in
        // scaled screen units; upgrade, ok-and-next, buy and the drag background get the
        // pause-style animation.
        nextButton = nextPic.gameObject.AddComponent<ClickButton>();
        nextButton.addExtraRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 40 * GlobalDefine.screenScale.x, 60 * GlobalDefine.screenScale.y));
        nextButton.sign = ButtonType.GARAGE_NEXT_BUTTON;
        commonSmallButtonSet(nextButton);

        beforeButton = beforePic.gameObject.AddComponent<ClickButton>();
        beforeButton.addExtraRect(new Rect(-25 * GlobalDefine.screenScale.x, -20 * GlobalDefine.screenScale.y, 45 * GlobalDefine.screenScale.x, 60 * GlobalDefine.screenScale.y));
        beforeButton.sign = ButtonType.GARAGE_BEFORE_BUTTON;
        commonSmallButtonSet(beforeButton);

        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        exitButton.addExtraRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 60 * GlobalDefine.screenScale.x, 20 * GlobalDefine.screenScale.y));
        exitButton.sign = ButtonType.GARAGE_EXIT_BUTTON;
        commonSmallButtonSet(exitButton);


        upgradeButton = upgragePic.gameObject.AddComponent<ClickButton>();
        upgradeButton.sign = ButtonType.GARAGE_UPGRADE_BUTTON;
        commonBigButtonSet(upgradeButton);

        #endregion

        #region Garage water with level up

        ok_nextButton = ok_nextPic.gameObject.AddComponent<ClickButton>();
        ok_nextButton.sign = ButtonType.GARAGE_OK_AND_NEXT_BUTTON;
        commonBigButtonSet(ok_nextButton);

        buyMotorButton = buyMotorPic.gameObject.AddComponent<ClickButton>();
        buyMotorButton.sign = ButtonType.GARAGE_BUY_BUTTON;
        commonBigButtonSet(buyMotorButton);

        // The background is a drag area, and its drags rotate the motor model.
        motorBackground = motorBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
        motorBackground.sign = ButtonType.GARAGE_MOTOR_BACKGROUND;
        commonBigButtonSet(motorBackground);

        for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
            levelUpButton[i] = leveUpPic[i].gameObject.AddComponent<ClickButton>();
            if (i % 2 == 0) {
                levelUpButton[i].addExtraRect(new Rect(-35 * GlobalDefine.screenScale.x, 0, 50 * GlobalDefine.screenScale.x, 0));
            }
            else {
                levelUpButton[i].addExtraRect(new Rect(-35 * GlobalDefine.screenScale.x, 0, 50 * GlobalDefine.screenScale.x, 0));
            }

            // Level-up signs start at GARAGE_MOTOR_LEVELUP_HEAD and rise by slot, and the handlers
            // treat any sign at or above the head as a level-up button, so other garage signs must
            // stay below it.
            levelUpButton[i].sign = ButtonType.GARAGE_MOTOR_LEVELUP_HEAD + i;
            commonSmallButtonSet(levelUpButton[i]);
        }

        #endregion

    }

    public void commonSmallButtonSet(BaseButton baseButton) {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    public void commonBigButtonSet(BaseButton baseButton) {
        commonPauseButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /// <summary>
    /// Always returns true; while a purchase is open it does nothing else.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj) {
        if (garageDisplayUi.commonClickUI.isPurchase)
            return true;

        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
            obj.animation.Play(obj.pressAnimationStr);

        if (obj.sign >= ButtonType.GARAGE_MOTOR_LEVELUP_HEAD) {
            garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }
        else {
            switch (obj.sign) {
                case ButtonType.GARAGE_EXIT_BUTTON:
                case ButtonType.GARAGE_BEFORE_BUTTON:
                case ButtonType.GARAGE_NEXT_BUTTON:
                    garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                    break;
                default:
                    garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                    break;
            }
        }
        return true;
    }

    public override void commonTapButton(BaseButton obj) {
        if (garageDisplayUi.commonClickUI.isPurchase)
            return;

        if (obj.sign >= ButtonType.GARAGE_MOTOR_LEVELUP_HEAD) {
            // The slot offset decodes as row = offset / 2, with odd slots removing and even slots
            // adding. Example: offset 5 is row 2 and removes a step only if levelProgessExtra[2]
            // is not 0; offset 4 is also row 2 and adds one only if isThisLevelCanLevelUp allows
            // it at the current extra count.
            int levelUpIndex = obj.sign - ButtonType.GARAGE_MOTOR_LEVELUP_HEAD;

            if (levelUpIndex % 2 == 1) {
                if (garageDisplayUi.levelProgessExtra[levelUpIndex / 2] != 0) {
                    garageDisplayUi.removeLevelUpThisLevel(levelUpIndex / 2);
                }
            }
            else {
                if (garageDisplayUi.garageMotorLevelUp.isThisLevelCanLevelUp(levelUpIndex / 2, garageDisplayUi.levelProgessExtra[levelUpIndex / 2])) {
                    garageDisplayUi.addLevelUpThisLevel(levelUpIndex / 2);
                }
            }
        }
        else {
            switch (obj.sign) {
                case ButtonType.GARAGE_BEFORE_BUTTON:
                    // Browsing stays within 0 to MOTOR_ALL_NUMBER - 1, and each step redraws the
                    // motor and plays its sound through motorBoomChoice.
                    if (garageDisplayUi.displayMotorIndex > 0) {
                        garageDisplayUi.displayMotorIndex--;
                        garageDisplayUi.displayThisMotor();

                        garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
                    }
                    break;
                case ButtonType.GARAGE_NEXT_BUTTON:
                    if (garageDisplayUi.displayMotorIndex < AdjustData.MOTOR_ALL_NUMBER - 1) {
                        garageDisplayUi.displayMotorIndex++;
                        garageDisplayUi.displayThisMotor();

                        garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
                    }
                    break;
                case ButtonType.GARAGE_EXIT_BUTTON:
                    // Matches the Escape handling: in the garage view it leaves the garage, and in
                    // the panel it closes the panel.
                    if (state == 0) {
                        if (garageDisplayUi.index == 0) {
                            garageDisplayUi.unDisplayGarage();
                            garageDisplayUi.mainUI.displayMain();
                        }
                        else {
                            garageDisplayUi.unDisplayGarage();

                            garageDisplayUi.loadingUi.displayLoading(0);
                        }
                    }
                    else {
                        garageDisplayUi.unDisplayUpgrade();
                    }
                    break;
                case ButtonType.GARAGE_UPGRADE_BUTTON:
                    // Upgrade opens the panel only for a bought motor; inside the panel it closes
                    // the panel.
                    if (state == 0) {
                        if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)) {
                            garageDisplayUi.displayUpgrage();
                        }
                    }
                    else {
                        garageDisplayUi.unDisplayUpgrade();
                    }
                    break;
                case ButtonType.GARAGE_OK_AND_NEXT_BUTTON:
                    // In the garage view only a bought motor can continue. From the main-menu
                    // entry it returns there; otherwise it clears the restart, teach and
                    // full-screen flags, loads with argument 1 and sends the gravity-mode string
                    // through Platform.
                    if (state == 0) {
                        if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)) {
                            if (garageDisplayUi.index == 0) {
                                garageDisplayUi.unDisplayGarage();
                                garageDisplayUi.mainUI.displayMain();
                            }
                            else {
                                GameData.isRestartScene = 0;
                                garageDisplayUi.unDisplayGarage();

                                GameData.isTeach = false;
                                GameData.isAllScreen = false;
                                garageDisplayUi.loadingUi.displayLoading(1);

                                Platform.useGravityFlurrySend("modeIsGravity : " + GameData.isGravity);
                            }
                        }
                    }
                    else {
                        // In the panel, a positive pending cost on a motor that is not fully
                        // levelled is charged, with the upgrade sound; otherwise the panel closes.
                        if (garageDisplayUi.levelUpAllCost > 0 && !garageDisplayUi.garageMotorLevelUp.isThisMotorAllLevel()) {
                            garageDisplayUi.accountCost();
                            garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
                        }
                        else {
                            garageDisplayUi.unDisplayUpgrade();
                        }
                    }
                    break;
                case ButtonType.GARAGE_BUY_BUTTON:
                    // Buying goes to garageDisplayUi.buyMotor in either state.
                    garageDisplayUi.buyMotor();
                    break;
            }
        }
    }

    /// <summary>
    /// Releasing any button plays its unpress animation, and releasing the background also stops
    /// the rotation.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj) {
        if (garageDisplayUi.commonClickUI.isPurchase)
            return;

        obj.animation.Play(obj.unPressAnimationStr);

        if (checkIsListButton(obj)) {
            garageDisplayUi.stopRotateMotor();
        }
    }
    public override void commonDragButton(BaseButton obj) {
        if (garageDisplayUi.commonClickUI.isPurchase)
            return;

        if (checkIsListButton(obj)) {
            // Each drag event turns the motor by diff times 400.
            garageDisplayUi.rotateMotor(obj.diff * 400);
        }
    }

    #endregion

}
