/*
 * Shows the ending image and localized text for the player in PlayerManager.nowShowPlayer,
 * refreshing once after the popup is closed.
 */
using UnityEngine;

public class PlayerEnding : MonoBehaviour {

    public UISprite endingImageSprite;
    public UILabel endingScriptLabel;

    bool reloadCheck;
    int showPlayer;
    SettingManager settingManagerScript;

    void Awake()
    {
        settingManagerScript = GameObject.Find("SettingManager").GetComponent<SettingManager>();
    }

    void Start()
    {
        EndingSceneInitialize();
    }

    public void EndingSceneInitialize()
    {
        reloadCheck = false;
        showPlayer = PlayerManager.instance.nowShowPlayer;
        // Names are built from the player number: player 2 uses sprite endingscene2 and key
        // Ending/endingScript2.
        string spriteRef = "endingscene" + showPlayer;
        endingImageSprite.spriteName = spriteRef;
        endingScriptLabel.text = I2.Loc.ScriptLocalization.Get("Ending/endingScript" + showPlayer);
    }

    public void CloseButtonClick()
    {
        settingManagerScript.EndingPopupClose();
        reloadCheck = true;
    }

	void Update () {

        // The flag set by CloseButtonClick triggers one refresh; EndingSceneInitialize clears it
        // again.
        if (reloadCheck == true)
        {
            EndingSceneInitialize();
        }
    }
}
