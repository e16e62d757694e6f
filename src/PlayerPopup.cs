/*
 * Shows one character's name, story, portrait and work counts for PlayerManager.nowShowPlayer.
 * Buttons switch the selected character, close the popup or open the ending. Closing sets
 * refreshPopup, so the labels reload on the next Update once the popup is active again.
 */
using UnityEngine;

public class PlayerPopup : MonoBehaviour {

    int showPlayer;

    bool refreshPopup;
    public UILabel playerNameLabel;
    public UILabel playerInfoLabel;
    public UILabel workNowCountLabel;
    public UILabel workTotalCountLabel;
    public UISprite selectedPlayerSprite;

    SettingManager settingManagerScript;
    MainSceneManager mainSceneManagerScript;

    void Awake()
    {
        settingManagerScript = GameObject.Find("SettingManager").GetComponent<SettingManager>();
        mainSceneManagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
    }
    
    void Start () {
        LabelRefresh();
    }

    /// <summary>
    /// nowShowPlayer counts from 1 while the work arrays count from 0, so player 1 reads index 0.
    /// </summary>
    void LabelRefresh() {
        showPlayer = PlayerManager.instance.nowShowPlayer;
        workNowCountLabel.text = PlayerManager.instance.playerWorkLevel[showPlayer - 1].ToString();
        workTotalCountLabel.text = PlayerManager.instance.totalWorkCount[showPlayer - 1].ToString();
        playerNameLabel.text = I2.Loc.ScriptLocalization.Get("PeopleInfo/cname" + showPlayer);
        playerInfoLabel.text = I2.Loc.ScriptLocalization.Get("PeopleInfo/cstory" + showPlayer);
        string spriteRef = "clist_player" + showPlayer;
        selectedPlayerSprite.spriteName = spriteRef;

        refreshPopup = false;
    }

    public void ChangeSelectPlayer() {
        // ChanageCharacter receives the zero-based index of the shown player.
        PlayerManager.instance.ChanageCharacter(PlayerManager.instance.nowShowPlayer - 1);
        StageInformation.instance.mainNavigationNum = 1;
        SoundManager.instance.ButtonClickSoundPlay();

        CloseInfoPopup();
    }

    /// <summary>
    /// Also reloads MainScene with navigation index 1, which reopens the Upgrade tab.
    /// </summary>
    public void CloseInfoPopup() {
        refreshPopup = true;
        this.gameObject.SetActive(false);
        SoundManager.instance.ButtonClickSoundPlay();
        StageInformation.instance.mainNavigationNum = 1;
        Application.LoadLevel("MainScene");
    }

    /// <summary>
    /// Does the same as CloseInfoPopup without reloading the scene, so the popup opened just before
    /// stays up.
    /// </summary>
    void CloseInfoPopup2()
    {
        refreshPopup = true;
        this.gameObject.SetActive(false);
        SoundManager.instance.ButtonClickSoundPlay();
        StageInformation.instance.mainNavigationNum = 1;
    }

    public void ViewEndingClick()
    {
        showPlayer = PlayerManager.instance.nowShowPlayer;


        // The ending opens only when playerWorkLevel equals totalWorkCount for this player;
        // otherwise the manager shows its "ending" message popup.
        if (PlayerManager.instance.playerWorkLevel[showPlayer - 1] == PlayerManager.instance.totalWorkCount[showPlayer - 1])
        {
            settingManagerScript.EndingPopupOpen();
        }
        else
        {
            mainSceneManagerScript.MPopOpen("ending");
        }

        CloseInfoPopup2();
    }
	
	void Update () {

        if (refreshPopup == true)
        {
            LabelRefresh();
        }
	}
}
