/*
 * Fills the result popup and handles its three buttons. Start reads the clear flags that
 * LevelManager.GameOver set, then shows the reward amount and a localized clear or fail message,
 * and resets the multi-map count. Each button first calls SaveLevelPlayedData, which adds the
 * reward to the saved gold or ruby total and stores level progress through StatController. Each
 * then prepares the next scene and loads it.
 */
using UnityEngine;

public class ResultManager : MonoBehaviour
{
    public int resultGoldNum;
    public int resultRubyNum;
    
    public UILabel resultTitleLabel;
    public UILabel resultMessageLabel;
    public UILabel rewardGoldLabel;
    public UILabel rewardRubyLabel;
    public GameObject btNextLevel;
    
    private int playerGoldSave;
    private int playerRubySave;

    /// <summary>
    /// Set when GoNextStage first advances, so a second press on the same result screen does not
    /// raise the level again.
    /// </summary>
    bool nextLevelNumAdd;
    LevelManager levelManagerScript;
    
    void Awake()
    {
        // Looks up the object named "LevelManager" so that ReturnToMain can ask it to show an
        // interstitial.
        levelManagerScript = GameObject.Find("LevelManager").GetComponent<LevelManager>();
    }

    void Start()
    {
        nextLevelNumAdd = false;
        
        if (LevelDataManager.instance.playedLevelClearCheck || LevelDataManager.instance.playedRandomLevelClearCheck)
        {
            // Any reward type other than "ruby" is shown as gold.
            if(LevelDataManager.instance.rewardTypeLoad == "ruby")
            {
                rewardRubyLabel.text = LevelDataManager.instance.rewardAmountLoad.ToString();
                rewardGoldLabel.text = "0";
            }
            else
            {
                rewardGoldLabel.text = LevelDataManager.instance.rewardAmountLoad.ToString();
                rewardRubyLabel.text = "0";
            }
            
            MessageRefresh("clear");
        }
        else if (!LevelDataManager.instance.playedLevelClearCheck || !LevelDataManager.instance.playedRandomLevelClearCheck)
        {
            // Reached when neither flag is set, and in that case this test always holds.
            rewardGoldLabel.text = "0";
            rewardRubyLabel.text = "0";
            MessageRefresh("fail");
        }
        
        // The multi-map count starts from zero for whatever level is played next.
        LevelDataManager.instance.multiCount = 0;
    }

    void MessageRefresh(string result)
    {
        if (result == "clear")
        {
            resultTitleLabel.text = I2.Loc.ScriptLocalization.Get("result_title_clear");
            resultMessageLabel.text = I2.Loc.ScriptLocalization.Get("result_ment_clear");
        }
        else
        {
            resultTitleLabel.text = I2.Loc.ScriptLocalization.Get("result_title_fail");
            resultMessageLabel.text = I2.Loc.ScriptLocalization.Get("result_ment_fail");
        }
    }
    
    void SaveLevelPlayedData()
    {
        // Saved totals are read before adding, so the new sum builds on the stored amount.
        LevelDataManager.instance.SavedRewardDataLoad();
        
        // A cleared random board earns only the reward, and level progress is saved only for
        // designed boards.
        if (LevelDataManager.instance.playedRandomLevelClearCheck)
        {
            SaveRewardPoint();
        }
        
        if (LevelDataManager.instance.playedLevelClearCheck)
        {
            SaveRewardPoint();
            
            // Progress is stored under the stage's clearLevelInStage key only when this level is
            // beyond the last cleared one. With 2 cleared, clearing level 3 of 10 saves 3, while
            // replaying level 2 saves nothing. The last level is saved below whenever it is
            // cleared.
            if(StageInformation.instance.currentLevelNum < StageInformation.instance.maxLevelNum && StageInformation.instance.currentLevelNum > StageInformation.instance.clearLevelNum)
            {
                StatController.instance.SetES2(StageInformation.instance.clearLevelInStage, StageInformation.instance.currentLevelNum);
            }
            
            if(StageInformation.instance.currentLevelNum == StageInformation.instance.maxLevelNum)
            {
                StatController.instance.SetES2(StageInformation.instance.clearLevelInStage, StageInformation.instance.currentLevelNum);
            }
        }
    }
    
    void SaveRewardPoint()
    {
        // Reward types other than "gold" and "ruby" add nothing.
        if (LevelDataManager.instance.rewardTypeLoad == "gold")
        {
            playerGoldSave = LevelDataManager.instance.savedGoldLoad + LevelDataManager.instance.rewardAmountLoad;
            
            StatController.instance.SetES2("SavedGold", playerGoldSave);
        }
        else if (LevelDataManager.instance.rewardTypeLoad == "ruby")
        {
            playerRubySave = LevelDataManager.instance.savedRubyLoad + LevelDataManager.instance.rewardAmountLoad;
            
            StatController.instance.SetES2("SavedRuby", playerRubySave);
        }
    }
    
    public void ReturnToMain()
    {
        SaveLevelPlayedData();
        
        // Resets both clear flags, and resets the board type to "designed" for the next
        // selection.
        LevelDataManager.instance.playedLevelClearCheck = false;
        LevelDataManager.instance.playedRandomLevelClearCheck = false;
        StageInformation.instance.boardType = "designed";
        Application.LoadLevel("MainScene");
        //call sound
        SoundManager.instance.BgmChanger("main");
        SoundManager.instance.ButtonClickSoundPlay();

        PlayerManager.instance.CheckCollectInvoke();
        
        // fullScreenAdCheck counts returns to the main scene. It rises 0, 1, 2, 3 over the first
        // three returns, and on the fourth it resets to 0 and LevelManager is asked to show an
        // interstitial.
        if(StageInformation.instance.fullScreenAdCheck == 3)
        {
            StageInformation.instance.fullScreenAdCheck = 0;
            levelManagerScript.ShowAdmobAd();
        }
        else
        {
            StageInformation.instance.fullScreenAdCheck++;
        }
    }
    
    public void ReplayThisLevel()
    {
        SaveLevelPlayedData();
        
        if(StageInformation.instance.boardType == "designed")
        {
            // The reward for the same level is loaded again before the scene reloads.
            LevelDataManager.instance.LevelRewardLoad();    
        }
        else
        {
            LevelDataManager.instance.RandomLevelRewardLoad();
        }
        
        Application.LoadLevel(Application.loadedLevel);
        //call sound
        SoundManager.instance.ButtonClickSoundPlay();
    }
    
    public void GoNextStage()
    {
        SaveLevelPlayedData();
        
        if (LevelDataManager.instance.playedLevelClearCheck || LevelDataManager.instance.playedRandomLevelClearCheck)
        {
            if(!nextLevelNumAdd)
            {
                nextLevelNumAdd = true;
                LevelDataManager.instance.playedLevelClearCheck = false;
                
                // At the last level the number stays the same, so the same level is reloaded.
                if(StageInformation.instance.currentLevelNum < StageInformation.instance.maxLevelNum)
                {
                    StageInformation.instance.currentLevelNum++;
                }
                
                if(StageInformation.instance.boardType == "designed")
                {
                    // Reward data for the new level number is loaded before the scene reloads.
                    LevelDataManager.instance.LevelRewardLoad();
                }
                else
                {
                    LevelDataManager.instance.RandomLevelRewardLoad();
                }

                
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        // The click sound plays even when nothing was cleared and no scene loads.
        SoundManager.instance.ButtonClickSoundPlay();
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
