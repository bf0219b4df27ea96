/*
 * Exit confirmation dialog with two layouts, chosen by Platform.gameOverScreenShowSmallView. Each
 * layout has yes, no and more-games buttons that share the same signs, so their taps are handled
 * the same way. displayExitUi shows the dialog and arms isShowing after a short delay. The no
 * button, Escape and closeScreenView close it and set the main UI back to its main state, while
 * yes quits the application.
 */
using UnityEngine;

public class ExitUI : BaseUILogic {
    /*
         The UI of exit window 
     */

    //退出结果的处理文件
    public MainUI mainUi;

    // 退出时的2个选择按钮
    public GUITexture yesPic;
    public GUITexture noPic;
    public GUITexture moreGamePic;
    public GUITexture yesPicNoScreen;
    public GUITexture noPicNoScreen;
    public GUITexture moreGamePicNoScreen;

    public ClickButton yesButton;
    public ClickButton noButton;
    public ClickButton moreGameButton;
    public ClickButton yesButtonNoScreen;
    public ClickButton noButtonNoScreen;
    public ClickButton moreGameButtonNoScreen;

    /// <summary>
    /// Parent objects of the two layouts; displayExitUi switches on one of them.
    /// </summary>
    public GameObject showScreenViewObj;
    public GameObject noShowScreenViewObj;

    //退出界面是否正在展开
    public bool isShowing = false;
    void Start() {
        init();
    }

    public void showScreenView() {
        showScreenViewObj.SetActiveRecursively(true);
    }

    public void noShowScreenView() {
        showScreenViewObj.SetActiveRecursively(false);
        noShowScreenViewObj.SetActiveRecursively(true);
    }

    #region common things

    /*
     显示exit場景物
     */
    public void displayExitUi() {
        // isShowing turns true only 0.1 s later, so closeScreenView and the Escape check in Update
        // do nothing until then.
        Invoke("invokeIsShowing", 0.1f);

        if (Platform.gameOverScreenShowSmallView()) {
            showScreenView();
        }
        else {
            noShowScreenView();
        }

        // Both more-game buttons and their pictures are switched off every time the dialog opens.
        moreGameButton.gameObject.active = false;
        moreGameButtonNoScreen.gameObject.active = false;
        moreGamePic.gameObject.active = false;
        moreGamePicNoScreen.gameObject.active = false;
    }

    /// <summary>
    /// Closes only once the delayed flag is set; earlier calls are ignored.
    /// </summary>
    public void closeScreenView() {
        if (isShowing) {
            unDisplayExitUi();
            return;
        }
    }

    public void invokeIsShowing() {
        isShowing = true;
    }

    /*
     关闭 exit 界面的场景物
     */
    public void unDisplayExitUi() {
        // Clears isShowing, hides both layouts and returns MainUI to its main state.
        isShowing = false;

        noShowScreenViewObj.SetActiveRecursively(false);

        showScreenViewObj.SetActiveRecursively(false);

        mainUi.state = MainUI.STATE.main;
    }
    #endregion

    #region Basics
    /*
     添加 exit 场景物的button组件
     */
    public override void findTransform() {
        //create clickButton
        noButton = noPic.gameObject.AddComponent<ClickButton>();
        noButton.sign = ButtonType.EXIT_NO_BUTTON;
        commonBigButtonSet(noButton);

        moreGameButton = moreGamePic.gameObject.AddComponent<ClickButton>();
        moreGameButton.sign = ButtonType.EXIT_MORE_GAME_BUTTON;
        commonBigButtonSet(moreGameButton);


        yesButton = yesPic.gameObject.AddComponent<ClickButton>();
        yesButton.sign = ButtonType.EXIT_YES_BUTTON;
        commonBigButtonSet(yesButton);


        noButtonNoScreen = noPicNoScreen.gameObject.AddComponent<ClickButton>();
        noButtonNoScreen.sign = ButtonType.EXIT_NO_BUTTON;
        commonBigButtonSet(noButtonNoScreen);

        moreGameButtonNoScreen = moreGamePicNoScreen.gameObject.AddComponent<ClickButton>();
        moreGameButtonNoScreen.sign = ButtonType.EXIT_MORE_GAME_BUTTON;
        commonBigButtonSet(moreGameButtonNoScreen);


        yesButtonNoScreen = yesPicNoScreen.gameObject.AddComponent<ClickButton>();
        yesButtonNoScreen.sign = ButtonType.EXIT_YES_BUTTON;
        commonBigButtonSet(yesButtonNoScreen);
    }

    public void commonSmallButtonSet(BaseButton baseButton) {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /// <summary>
    /// Gives a button the pause-style press animation plus the shared handler routing;
    /// findTransform uses it for every button in both layouts.
    /// </summary>
    public void commonBigButtonSet(BaseButton baseButton) {
        commonPauseButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /*
     按钮触碰时的相应
     */
    public override bool commonTouchButton(BaseButton obj) {
        // Always plays the press animation and the click sound and returns true.
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
            obj.animation.Play(obj.pressAnimationStr);

        mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        return true;

    }

    /*
     按钮tap释放时的相应
     */
    public override void commonTapButton(BaseButton obj) {
        switch (obj.sign) {
            case ButtonType.EXIT_YES_BUTTON:
                // Yes closes the platform screen view and then quits the application.
                isShowing = false;
                Platform.closeScreenView();
                Application.Quit();
                break;
            case ButtonType.EXIT_NO_BUTTON:
                Platform.closeScreenView();

                unDisplayExitUi();

                // Cancelling the pending flag means a No tapped before the 0.1 s delay does not
                // leave isShowing true after the dialog is gone.
                CancelInvoke("invokeIsShowing");
                break;
            case ButtonType.EXIT_MORE_GAME_BUTTON:
                Platform.showMoreGame();
                break;
        }
    }

    void Update() {
        // 按下ESC会有回到主界面的表现
        if (isShowing && Input.GetKeyDown(KeyCode.Escape)) {
            // Escape closes the platform screen view first when it is showing; in either case the
            // dialog is hidden.
            if (Platform.checkScreenViewIsShowing()) {
                Platform.closeScreenView();
                unDisplayExitUi();
            }
            else {
                unDisplayExitUi();
            }
        }
    }

    /*
     按钮超出按钮范围时的相应（比如，手指从开始触碰的说明拖拽进入了其他好多范围）
     */
    public override void commonLeaveButton(BaseButton obj) {
        // Plays the unpress animation for any button.
        obj.animation.Play(obj.unPressAnimationStr);
    }
    public override void commonDragButton(BaseButton obj) {
    }
    #endregion
}
