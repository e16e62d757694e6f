/*
 * Runs one play scene. Start sets up the banner and interstitial ads, the stage look, an optional
 * tutorial and the board through BoardManager, then starts a once-a-second countdown. Turns
 * alternate through playersTurn: while it is false and enemies are not moving, Update starts
 * MoveEnemies, which moves every registered Enemy and hands the turn back. When the countdown runs
 * out, GameOver is called with "timeover". GateReach either reloads the scene for the next map of
 * a multi-map level or calls GameOver with "clear". GameOver records the result in
 * LevelDataManager, shows the result popup and disables this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class LevelManager : MonoBehaviour
{
    //banner
    BannerView bannerView;
    /// <summary>
    /// Loaded in Start but shown only through ShowAdmobAd, and only when it has finished loading
    /// and ads are switched on.
    /// </summary>
    InterstitialAd interstitial;
    public GameObject ResultPopup;

    /// <summary>
    /// Once this is false, the next Update starts the enemies' move, and MoveEnemies sets it back
    /// to true when all of them are done.
    /// </summary>
    [HideInInspector] public bool playersTurn = true;
    public float turnDelay;
    private BoardManager boardScript;
    
    public UISprite topVisualBg;
    public UISprite receiverTopImg;
    private List<Enemy> enemies;
    /// <summary>
    /// True from the start of MoveEnemies until its end, so Update starts no second coroutine while
    /// one is running.
    /// </summary>
    private bool enemiesMoving;
    private bool doingSetup;
    
    public UILabel playerFoodLabel;
    public UILabel timeLimitLabel;
    public UILabel mapNumMinLabel;
    public UILabel mapNumMaxLabel;
    public UILabel receiverCommentLabel;

    public GameObject bubbleObject;

    public GameObject[] tutorialContents;
    
    public UILabel debugStage;
    public UILabel debugLevel;
    public UILabel debugRewardType;
    public UILabel debugRewardNum;
    
    int timeRemainNum;
    string nowStageNameCheck;
    int nowLevelNumCheck;
    
    public GameObject hitEffects;
    public GameObject foodEffects;
    public GameObject wallEffects;
    
    public GameObject levelClearEffect;
    
    void Awake()
    {
        enemies = new List<Enemy>();
        
        boardScript = GetComponent<BoardManager>();
        
        // Stage name and level are read once here, before Start picks sprites and the tutorial
        // from them.
        nowStageNameCheck = StageInformation.instance.stageName;
        nowLevelNumCheck = StageInformation.instance.currentLevelNum;
    }
    
    void Start()
    {
        AdSize adSize = new AdSize(360, 50);
        bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", adSize, AdPosition.Bottom); 
        
        AdRequest request = new AdRequest.Builder().Build();
        
        bannerView.LoadAd(request);
        
        /////////////////fullScreenAd setting
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
      
        AdRequest request2 = new AdRequest.Builder().Build();
        
        interstitial.LoadAd(request2);
        
        ///////////////////////
        if(LevelDataManager.instance.admobActivationCheck == "on")
        {
            // Any value other than "on" or "off" leaves the banner as it is after loading.
            bannerView.Show();
        }
        else if(LevelDataManager.instance.admobActivationCheck == "off")
        {
            bannerView.Hide();
        }
        
        // Debug labels show the stage, level and reward read from the shared managers.
        DebugInformation();
        
        // Draws the timer once now, because the repeating check first redraws it only after one
        // second.
        TimerLabelRefresh();
        
        switch (nowStageNameCheck)
        {
        case "stage1":
            topVisualBg.spriteName = "playGui_topBg";
            receiverTopImg.spriteName = "receiver_stage1";
            if(StageInformation.instance.boardType == "designed")
            {
                // Level 1 uses tutorialContents[0], level 2 uses [1], and so on. The prefab is
                // added under the object named "Camera", and the bubble shows the matching
                // localized comment, such as key "Tutorial/tutorial_comment1" for level 1.
                NGUITools.AddChild(GameObject.Find("Camera"), tutorialContents[nowLevelNumCheck - 1]);
                bubbleObject.SetActive(true);
                receiverCommentLabel.text = I2.Loc.ScriptLocalization.Get("Tutorial/tutorial_comment" + nowLevelNumCheck);
            }
            break;
        case "stage2":
            topVisualBg.spriteName = "playGui_topBg2";
            receiverTopImg.spriteName = "receiver_stage2";
            break;
        case "stage3":
            topVisualBg.spriteName = "playGui_topBg3";
            receiverTopImg.spriteName = "receiver_stage3";
            break;
        case "stage4":
            // Stage 4 reuses the stage 1 background and receiver sprites.
            topVisualBg.spriteName = "playGui_topBg";
            receiverTopImg.spriteName = "receiver_stage1";
            break;
        // Other stage names keep the sprites already set in the scene.
        default:
            break;
        }
        
        // A board type other than "designed" or "random" builds no board here.
        if(StageInformation.instance.boardType == "designed")
        {
            InitDesignedGame();
        }
        else if(StageInformation.instance.boardType == "random")
        {
            InitRandomGame();
        }
        
        //Start Invoke
        InvokeRepeating("TimeLimitChecking", 1f, 1f);
        
        //call sound
        SoundManager.instance.BgmChanger("play");
        
        //gate reach multiple count
        int countLabelInt = LevelDataManager.instance.multiCount + 1;
        // The count is zero-based, so it is shown plus one: with multiCount 0 and a volume of 3
        // the labels read 1 and 3.
        mapNumMinLabel.text = countLabelInt.ToString();
        mapNumMaxLabel.text = LevelDataManager.instance.multimapVolume.ToString();
    }
    
    void DebugInformation()
    {
        debugStage.text = StageInformation.instance.stageName.ToString();
        debugLevel.text = StageInformation.instance.currentLevelNum.ToString();
        debugRewardType.text = LevelDataManager.instance.rewardTypeLoad.ToString();
        debugRewardNum.text = LevelDataManager.instance.rewardAmountLoad.ToString();
    }

    /////////////////////////////
    public void AdmobClear()
    {
        bannerView.Hide();
    }

    public void ShowAdmobAd()
    {
        // The ad shows only if the interstitial finished loading and the shared switch is "on".
        if (interstitial.IsLoaded() && LevelDataManager.instance.admobActivationCheck == "on")
        {
            interstitial.Show();
        }
    }

    // Each scene load makes a new banner and interstitial in Start, so the scene's own are
    // released when it unloads.
    void OnDestroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();
    }
    //////////////////////////
    void InitDesignedGame()
    {
        doingSetup = true;
        
        // Emptied before the board setup, so the list starts without entries from an earlier
        // setup.
        enemies.Clear();
        
        boardScript.SetupScene(1);
    }
    
    void InitRandomGame()
    {
        doingSetup = true;
        
        enemies.Clear();
        
        boardScript.SetupSceneRandom(2);
    }
    
    public void ReturnMainScene()
    {
        AdmobClear();
        // The banner is hidden before the scene changes, and OnDestroy then releases both ads.
        Application.LoadLevel("MainScene");
    }
    
    //Invoke Function
    void TimeLimitChecking()
    {
        // Remaining time lives on the shared LevelDataManager, so it carries over when GateReach
        // reloads the scene for the next map.
        LevelDataManager.instance.limitTimeLoad--;
        TimerLabelRefresh();
        
        // Reaching 0 ends the game: from 1, the tick lowers it to 0, redraws "00:00" and calls
        // GameOver.
        if(LevelDataManager.instance.limitTimeLoad < 1)
        {
            GameOver("timeover");
            CancelInvoke();
        }
    }
    
    void TimerLabelRefresh()
    {
        // Integer division splits the seconds into minutes and seconds, each padded to two digits:
        // 125 gives "02" and "05", so the label reads "02:05".
        string minText  = string.Format("{0,2:00}", LevelDataManager.instance.limitTimeLoad / 60);
        string secText  = string.Format("{0,2:00}", LevelDataManager.instance.limitTimeLoad % 60); 
        
        timeLimitLabel.text = string.Empty + minText + ":" + secText;
    }
    
    void Update()
    {
        // Nothing starts while it is the player's turn or while a move is already under way.
        if(playersTurn || enemiesMoving)
            return;
        
        StartCoroutine (MoveEnemies ());
    }
    
    public void GameOver(string clearCheck)
    {
        // Stops the countdown first, so no "timeover" call can follow a clear or a loss.
        CancelInvoke();

        // Any value other than "clear", such as "timeover", counts as a loss.
        if (clearCheck == "clear")
        {
            // Only the flag for the current board type is set, and ResultManager reads these flags
            // to choose its rewards and message.
            if(StageInformation.instance.boardType == "designed")
            {
                LevelDataManager.instance.playedLevelClearCheck = true;    
            }
            else
            {
                LevelDataManager.instance.playedRandomLevelClearCheck = true;
            }
            
            //check Report Quest
            PlayerManager.instance.AddWorkNumber(PlayerManager.instance.nowSelectedPlayer);
            
            SoundManager.instance.LevelClearSoundPlay();
            levelClearEffect.SetActive(true);
        }
        else
        {
            if(StageInformation.instance.boardType == "designed")
            {
                LevelDataManager.instance.playedLevelClearCheck = false;    
            }
            else
            {
                LevelDataManager.instance.playedRandomLevelClearCheck = false;
            }
            
            SoundManager.instance.LevelFailedSoundPlay();
        }
        
        AdmobClear();
        
        ResultPopup.SetActive(true);
        // Disabling the component stops Update, so no further enemy turns start once the result
        // shows.
        enabled = false;
    }
    
    public void GateReach()
    {
        // The count is zero-based, so one less than the volume means the last map: the count
        // resets and the level clears. A lower count moves to the next map by reloading the scene.
        if(LevelDataManager.instance.multiCount ==  LevelDataManager.instance.multimapVolume - 1)
        {
            LevelDataManager.instance.multiCount = 0;
            
            GameOver("clear");
        }
        else if(LevelDataManager.instance.multiCount <= LevelDataManager.instance.multimapVolume - 1)
        {
            LevelDataManager.instance.multiCount++;
            
            AdmobClear();
            
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    
    public void AddEnemyToList(Enemy script)
    {
        // Enemies are moved in the order they were added.
        enemies.Add(script);
    }
    
    IEnumerator MoveEnemies()
    {
        enemiesMoving = true;
        
        // Gives the player's move turnDelay to finish before the enemies act.
        yield return new WaitForSeconds(turnDelay);
        // With no enemies the wait is doubled, so the turn still has a visible pause.
        if (enemies.Count == 0) 
        {
            yield return new WaitForSeconds(turnDelay);
        }
        
        for (int i = 0; i < enemies.Count; i++)
        {
            enemies[i].MoveEnemy ();	
            // A short wait after each enemy spreads the moves over separate frames.
            yield return new WaitForSeconds(0.001f);
        }
        
        // Both flags are reset only after every enemy has moved, which hands control back to the
        // player.
        playersTurn = true;
        enemiesMoving = false;
    }
}
