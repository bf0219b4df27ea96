/*
 * Drives the level-select screen, a horizontally paged strip of big levels that each hold
 * small-level buttons, which the player drags or pages through. findTransform attaches button
 * components and routes them to the shared touch, tap, leave and drag handlers. Drags move
 * listParent directly; a release or a page arrow starts an eased move that Update plays back from
 * the curve samples in myCurveSpeedMessage. Page k rests at x = -k, so reset must run first to
 * make bigLevelIndex, parentStartPosition and the list position agree. isCanTouch, isResumeStart
 * and isListMove together decide whether level buttons respond.
 */
using UnityEngine;

public class ChooseLevelList : BaseUILogic {

    /*
     LevelList 是位于选择关卡界面的场景物，用于控制所有选择关卡中场景物的操作。
	 */

    #region State parameters
    public enum STATE {
        /// <summary>
        /// normal accepts input; tips blocks the list and button handlers and Escape until the tip
        /// hides itself.
        /// </summary>
        normal,
        tips
    }
    #endregion

    #region Variables
    /// <summary>
    /// Prefix that child object names are matched against, lower-cased, in the form
    /// "smalllevel_i_j", to find each small-level button.
    /// </summary>
    private const string SMALL_LEVEL_BASE_NAME = "smalllevel";
    public ChooseLevelDisplay chooseLevelDisplay;

    public Curve myCurve;
    /// <summary>
    /// Sixty-one samples of the easing curve at t = 0, 1/60, ..., 1, filled by getCurveMessage and
    /// indexed in Update by elapsed fraction times 60.
    /// </summary>
    public float[] myCurveSpeedMessage = new float[61];
    public GameObject listParent;

    // 拖动背景框
    public GUITexture listBackgroundPic;
    public ListButtonAcross listBackground;

    // 大关的第一小关起始x坐标，用于检测其坐标变化
    private float parentStartPosition;
    // 显示的大关下表
    public int bigLevelIndex;
    // 判断是否有移动的发生
    public bool isListMove;

    // 是否开启自动移动开关
    public bool isResumeStart;
    // 自动移动的时间参数
    private float resumeStartTime;
    /// <summary>
    /// Duration in seconds of the current eased move: its distance divided by RESUME_SPEED.
    /// </summary>
    private float resumeLastTime;
    private const float RESUME_SPEED = 2f; // 自动移动的速度值
    /// <summary>
    /// Signed x distance of the eased move; the end x is the start x plus this length.
    /// </summary>
    private float resumeLength;
    private float resumeStartX;
    private float resumeEndX;

    // 大关左右翻页按钮
    public GUITexture beforeIndexListPic;
    public GUITexture nextIndexListPic;
    public ClickButton beforeIndexListButton;
    public ClickButton nextIndexListButton;

    // 退出按钮
    public GUITexture exitPic;
    public ClickButton exitButton;

    // 按钮组
    public ClickButton[,] clickButton = new ClickButton[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    public Animation[,] backgroundAnimation = new Animation[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    // 在选关界面，触点是否可用
    public bool isCanTouch = true;
    #endregion

    #region Functions
    #endregion

    #region Basics
    /*
     LevelList 下面所有的按钮组件添加
	 */
    public override void findTransform() {
        //add extra button logic
        // 拖动背景添加extra按钮区
        listBackground = listBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
        listBackground.sign = ButtonType.CHOOSE_PAGE_LIST_BACKGROUND;
        commonButtonSet(listBackground);

        // 大关左右翻页添加extra按钮区
        beforeIndexListButton = beforeIndexListPic.gameObject.AddComponent<ClickButton>();
        beforeIndexListButton.addExtraRect(new Rect(-40 * GlobalDefine.screenScale.x, -15 * GlobalDefine.screenScale.y, 80 * GlobalDefine.screenScale.x, 40 * GlobalDefine.screenScale.y));
        beforeIndexListButton.sign = ButtonType.CHOOSE_PAGE_BEFORE_LIST_INDEX;
        commonButtonSet(beforeIndexListButton);

        nextIndexListButton = nextIndexListPic.gameObject.AddComponent<ClickButton>();
        nextIndexListButton.addExtraRect(new Rect(-40 * GlobalDefine.screenScale.x, -15 * GlobalDefine.screenScale.y, 80 * GlobalDefine.screenScale.x, 40 * GlobalDefine.screenScale.y));
        nextIndexListButton.sign = ButtonType.CHOOSE_PAGE_NEXT_LIST_INDEX;
        commonButtonSet(nextIndexListButton);

        // 添加退出按钮
        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        exitButton.addExtraRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 60 * GlobalDefine.screenScale.x, 20 * GlobalDefine.screenScale.y));
        exitButton.sign = ButtonType.CHOOSE_PAGE_BEFORE_CHOOSE_PAGE;
        commonButtonSet(exitButton);

        // Every transform under listParent, inactive ones included, is checked against every
        // big/small pair; a name like smalllevel_1_3 binds button [1,3].
        foreach (Transform obj in listParent.GetComponentsInChildren<Transform>(true)) {
            for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
                for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
                    if (obj.name.ToLower().Equals(SMALL_LEVEL_BASE_NAME + "_" + i + "_" + j)) {
                        //add extra button logic
                        clickButton[i, j] = obj.gameObject.GetComponent<SmallLevelUnit>().backgroundUi.AddComponent<ClickButton>();
                        backgroundAnimation[i, j] = clickButton[i, j].gameObject.GetComponent<SmallLevelCheckAppear>().unit.backgroundMesh.animation;
                        clickButton[i, j].link = backgroundAnimation[i, j];

                        // Flat sign is the big index times SMALL_MAP_COUNT plus the small index,
                        // so [1,3] gets SMALL_MAP_COUNT + 3.
                        clickButton[i, j].sign = i * AdjustData.SMALL_MAP_COUNT + j;
                        clickButton[i, j].bigMapIndex = i;
                        clickButton[i, j].smallMapIndex = j;
                        commonButtonSet(clickButton[i, j]);
                    }
                }
            }
        }

        // The curve table is filled here, so Update's eased moves depend on findTransform having
        // run.
        getCurveMessage();
    }

    /*
     LevelList 场景物移动的控制数值
	 * */
    public void getCurveMessage() {
        // i / 60f runs from 0 to 1 inclusive in 61 steps, so the last sample is the curve's end
        // value.
        for (int i = 0; i < 61; i++) {
            myCurveSpeedMessage[i] = myCurve.chooseLevelCurve.Evaluate(i / 60f);
        }
    }
    #endregion

    #region Button relate
    /// <summary>
    /// Gives a button the cube press animation and routes its events to this class's handlers.
    /// </summary>
    public void commonButtonSet(BaseButton baseButton) {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /// <summary>
    /// Returns true while the side panel animates, a purchase is open, the screen is hidden or a
    /// tip is showing; it returns false only in normal state when the button is not a click button
    /// or touch is disabled.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj) {

        if (chooseLevelDisplay.right.animation.isPlaying)
            return true;
        if (chooseLevelDisplay.commonClickUI.isPurchase)
            return true;
        if (!chooseLevelDisplay.isDisplay)
            return true;


        if (myState == STATE.normal) {
            if (checkIsClickButton(obj) && checkCanTouchTheButton(obj)) {
                // Level buttons play the mesh press clip through their link; the arrows and the
                // exit button play their own press animation. Both play the same click sound.
                if (((ClickButton)obj).link != null) {
                    ((ClickButton)obj).link.enabled = true;
                    if (!((ClickButton)obj).link.IsPlaying("LevelMapPress")) {
                        ((ClickButton)obj).link.Play("LevelMapPress");
                    }

                    chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                }
                else {
                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                        obj.animation.Play(obj.pressAnimationStr);

                    chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                }
                return true;
            }
            return false;
        }
        else {
            return true;
        }
    }

    /// <summary>
    /// Acts only in normal state with touch enabled, so taps are ignored during a drag or an eased
    /// move.
    /// </summary>
    public override void commonTapButton(BaseButton obj) {
        if (chooseLevelDisplay.commonClickUI.isPurchase)
            return;
        if (chooseLevelDisplay.right.animation.isPlaying)
            return;
        if (!chooseLevelDisplay.isDisplay)
            return;
        if (myState == STATE.normal) {
            if (checkIsClickButton(obj) && checkCanTouchTheButton(obj)) {
                if (((ClickButton)obj).link != null) {
                    parseLevel((ClickButton)obj);
                }
                else {
                    // Page arrows first step bigLevelIndex within 0 to BIG_MAP_COUNT - 1, then
                    // ease the list by one unit: +1 moves a list resting at -index onto the
                    // previous page, -1 onto the next.
                    if (obj.sign == ButtonType.CHOOSE_PAGE_BEFORE_LIST_INDEX) {
                        if (bigLevelIndex <= 0)
                            return;
                        isCanTouch = false;
                        bigLevelIndex--;

                        // 激活左翻按钮后的表现处理函数
                        resumeRightPosition(1);
                    }
                    else if (obj.sign == ButtonType.CHOOSE_PAGE_NEXT_LIST_INDEX) {
                        if (bigLevelIndex >= AdjustData.BIG_MAP_COUNT - 1)
                            return;
                        isCanTouch = false;
                        bigLevelIndex++;

                        // 激活右翻按钮后的表现处理函数
                        resumeRightPosition(-1);
                    }
                    else if (obj.sign == ButtonType.CHOOSE_PAGE_BEFORE_CHOOSE_PAGE) {
                        chooseLevelDisplay.desert = 0; // 背景图的标记
                        chooseLevelDisplay.unDisplayLevel(); // 先消失level界面上的级场景物
                        chooseLevelDisplay.mainUI.displayMain(); // 然后主界面场景物登场
                    }
                }
            }
        }

    }

    /// <summary>
    /// Plays the unpress animation for click buttons, then, for the list background, decides how
    /// the release ends.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj) {
        if (chooseLevelDisplay.right.animation.isPlaying)
            return;
        if (chooseLevelDisplay.commonClickUI.isPurchase)
            return;
        if (!chooseLevelDisplay.isDisplay)
            return;
        if (myState == STATE.normal) {
            if (checkIsClickButton(obj)) {
                if (((ClickButton)obj).link != null) {
                    ((ClickButton)obj).link.Play("LevelMapUnPress");
                }
                else {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
            }

            if (checkIsListButton(obj)) {
                // Release after a real drag snaps to a page; a release with no movement only
                // re-enables touch, once no page is easing.
                if (!isCanTouch && !isResumeStart && isListMove) {
                    setRightPosition(obj);
                }
                else if (!isCanTouch && !isResumeStart) {
                    isCanTouch = true;
                }
            }
        }
    }

    /// <summary>
    /// Any drag on the list background disables level touch, even when checkCanDrag refuses the
    /// move.
    /// </summary>
    public override void commonDragButton(BaseButton obj) {
        if (chooseLevelDisplay.right.animation.isPlaying)
            return;
        if (!chooseLevelDisplay.isDisplay)
            return;
        if (chooseLevelDisplay.commonClickUI.isPurchase)
            return;
        if (myState == STATE.normal) {
            if (checkIsListButton(obj)) {
                isCanTouch = false; // 如果移动，触点无效化
            }

            if (checkIsListButton(obj) && checkCanDrag(obj.dir)) {
                isListMove = true; // 列表背景移动已经发生
                // diff is added straight to x on each drag event, and
                // chooseLevelDisplay.reflectFollow is called after every move.
                listParent.transform.position += new Vector3(obj.diff, 0, 0);

                // 新功能添加
                chooseLevelDisplay.reflectFollow();
            }
        }
    }

    /*
     * 检测背景列表是否可以被拖动
     * */
    public bool checkCanDrag(int dir) {
        // 如果已经处于最左边的屏，不再向左移动
        if (dir == ListButtonAcross.UP && bigLevelIndex == 0)
            return false;

        // 如果已经处于最右边的屏，不再向右移动
        if (dir == ListButtonAcross.DOWN && bigLevelIndex == AdjustData.BIG_MAP_COUNT - 1)
            return false;

        // 如果正在进入自动移动模式，拖动无效
        if (isResumeStart)
            return false;

        return true;
    }

    // 如果抬起手指，平面表现应变化的函数
    public void setRightPosition(BaseButton obj) {
        // A list right of its rest position was pulled toward the previous page; a pull over 0.2
        // units or a fast UP flick turns the page, and anything else eases back. Example: at index
        // 2 (start -2), a release at x -1.7 is 0.3 past rest, so the index becomes 1 and the ease
        // length is -2 + 1 + 1.7 = 0.7, ending at -1.
        if (listParent.transform.position.x >= parentStartPosition) {
            if (listParent.transform.position.x - parentStartPosition > 0.2f || (obj.dir == ListButtonAcross.UP && obj.speed >= ListButtonAcross.RESUME_MAX_SPEED)) {
                // 如果退回到前一页的操作发生
                if (bigLevelIndex != 0) {
                    bigLevelIndex--;
                    resumeRightPosition(parentStartPosition + 1 - listParent.transform.position.x);
                }
            }
            else {
                // A short pull eases back by exactly the offset, landing on parentStartPosition.
                resumeRightPosition(parentStartPosition - listParent.transform.position.x);
            }
        }
        else {
            // Mirror case for the next page: more than 0.2 left of rest, or a DOWN flick at or
            // below -RESUME_MAX_SPEED, advances bigLevelIndex and eases to start - 1.
            if (parentStartPosition - listParent.transform.position.x > 0.2f || (obj.dir == ListButtonAcross.DOWN && obj.speed <= -ListButtonAcross.RESUME_MAX_SPEED)) {
                // 如果退回到后一页的操作发生
                if (bigLevelIndex != AdjustData.BIG_MAP_COUNT - 1) {
                    bigLevelIndex++;
                    resumeRightPosition(parentStartPosition - 1 - listParent.transform.position.x);
                }
            }
            else {
                resumeRightPosition(parentStartPosition - listParent.transform.position.x);
            }
        }
    }

    // 移动列表背景完成后，使其进入精确的停留位置
    public void resumeRightPosition(float length) {
        // Records the start time, the start and end x, and a duration of |length| / 2 seconds;
        // Update reads these every frame while isResumeStart is set. Example: a length of 0.7
        // takes 0.35 s.
        isResumeStart = true;
        resumeStartTime = Time.time;
        resumeLength = length;
        resumeStartX = listParent.transform.position.x;
        resumeEndX = resumeStartX + resumeLength;
        resumeLastTime = Mathf.Abs(resumeLength / RESUME_SPEED);
    }

    /// <summary>
    /// Returns isCanTouch whatever obj is.
    /// </summary>
    public bool checkCanTouchTheButton(BaseButton obj) {
        return isCanTouch;
    }

    #endregion

    #region other function
    // 屏幕移动后，从新计算每个按钮的点击范围
    public void resetButtonRect() {
        // Only levels that pass checkIsLevelIsOk get their rect recomputed; the others are
        // skipped.
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
                if (chooseLevelDisplay.checkIsLevelIsOk(i, j)) {
                    clickButton[i, j].resetRect();
                }
            }
        }
    }

    public void parseLevel(ClickButton button) {
        // The big level comes from the displayed page, not from the button's own bigMapIndex.
        int bigIndex = bigLevelIndex;
        int smallIndex = button.smallMapIndex;
        // A playable level stores the chosen indices in GameData before moving to the task screen.
        if (FileData.checkSmallMapCanPlay(bigIndex, smallIndex)) {
            GameData.bigMapIndex = bigIndex;
            GameData.smallMapIndex = smallIndex;
            chooseLevelDisplay.toTask();
        }
        else {
            button.link.Play("LevelMapUnPress");

            // A locked level shows a star tip. When its big level is playable, small indices 5 to
            // 9 add 10 to mapLockStar and any other index adds 20; with a threshold of 30, level 6
            // needs 40. The "left" figure is that total minus FileData.starCount.
            if (FileData.checkBigMapCanPlay(bigIndex)) {
                int offset = 0;

                if (smallIndex > 4 && smallIndex <= 9) {
                    offset = 10;
                }
                else {
                    offset = 20;
                }

                displayTips("Collect " + (AdjustData.mapLockStar[bigIndex] + offset) + " stars to unlock. (" + ((AdjustData.mapLockStar[bigIndex] + offset) - FileData.starCount) + " left)");
            }
            else {
                displayTips("Collect " + (AdjustData.mapLockStar[bigIndex]) + " stars to unlock. (" + ((AdjustData.mapLockStar[bigIndex]) - FileData.starCount) + " left)");
            }
        }
    }

    /// <summary>
    /// Enters tips state, which blocks the input handlers and Escape, and starts the fade at once.
    /// </summary>
    public void displayTips(string str) {
        myState = STATE.tips;
        tipsText.text = str;
        tipsBackground.SetActiveRecursively(true);
        tipsUndisplay();
    }

    public void tipsUndisplay() {
        tipsBackground.animation.Play("TipsDisappear");
        // unDisplayTips is called by name after 1.6 s to return to normal state, so renaming that
        // method breaks this call.
        Invoke("unDisplayTips", 1.6f);
    }

    public void unDisplayTips() {
        myState = STATE.normal;
        tipsBackground.SetActiveRecursively(false);
    }

    public GameObject tipsBackground;
    public GUIText tipsText;
    public STATE myState = STATE.normal;

    /// <summary>
    /// Puts big level index at x = -index, makes that the drag reference and clears every drag and
    /// ease flag, then refreshes the click rects and the reflect display.
    /// </summary>
    public void reset(int index) {
        isListMove = false;
        isCanTouch = true;
        isResumeStart = false;
        bigLevelIndex = index;
        listParent.transform.position = new Vector3(-index, 0, 0);
        parentStartPosition = listParent.transform.position.x;
        resetButtonRect();
        chooseLevelDisplay.reflectFollow();
    }
    #endregion

    #region Update
    // Update is called once per frame
    void Update() {
        // Escape leaves for the main screen only when no drag or ease is in progress and no tip is
        // showing.
        if (chooseLevelDisplay.isDisplay && Input.GetKeyDown(KeyCode.Escape) && !chooseLevelDisplay.commonClickUI.isPurchase) {
            // 按下ESC会有回到上一级大关图标的表现
            if (isCanTouch && myState == STATE.normal) {
                chooseLevelDisplay.desert = 0;
                chooseLevelDisplay.unDisplayLevel();
                chooseLevelDisplay.mainUI.displayMain();
            }
        }

        // An eased move has three phases measured from resumeStartTime: curve interpolation for
        // resumeLastTime, then 0.25 s holding x at -bigLevelIndex, then the flags are cleared and
        // the rects reset. Example: 0.25 s into a 0.5 s move reads sample 30, the curve at t =
        // 0.5. A zero-length move has a duration of 0, so it starts in the hold phase and the
        // interpolation, which divides by resumeLastTime, is never reached.
        if (isResumeStart) {
            // 恢复的时间
            if (Time.time - resumeStartTime >= resumeLastTime + 0.25f) {
                isResumeStart = false;
                isListMove = false;
                isCanTouch = true;
                resetButtonRect();
            }
            else if (Time.time - resumeStartTime >= resumeLastTime) {
                // 恢复的状态
                listParent.transform.position = new Vector3(-bigLevelIndex, listParent.transform.position.y, listParent.transform.position.z);
                // The hold phase re-centres the drag reference on the new page and refreshes the
                // page display.
                parentStartPosition = listParent.transform.position.x;
                chooseLevelDisplay.baseListDisplay(bigLevelIndex);

                // 新功能添加
                chooseLevelDisplay.reflectFollow();
            }
            else {
                // 正在恢复
                listParent.transform.position = new Vector3(resumeStartX + (resumeEndX - resumeStartX) * myCurveSpeedMessage[(int)((Time.time - resumeStartTime) / resumeLastTime * 60)], listParent.transform.position.y, listParent.transform.position.z);
                chooseLevelDisplay.reflectFollow();
            }
        }
    }
    #endregion

}
