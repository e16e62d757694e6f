/*
 * Drives the main menu's five tabs. Each button holds a MenuName. A click hides every tab's
 * rollover and content and removes any open level selector. It then shows the matching content and
 * stores its index in StageInformation, so the next Start reopens the same tab.
 */
using UnityEngine;

public class Navigation : MonoBehaviour {

    /// <summary>
    /// Must be one of Delivery, Upgrade, People, Collect or Shop; any other name shows no content.
    /// </summary>
    public string MenuName;
    int nowSelectedMenu;

    public UISprite rollOver;
    MainSceneManager mainScenemanagerScript;

    /// <summary>
    /// Looks up the MainSceneManager by object name, so that object must exist when this Awake
    /// runs.
    /// </summary>
    void Awake()
    {
        mainScenemanagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
    }

    void Start () {

        nowSelectedMenu = StageInformation.instance.mainNavigationNum;
        
        // Indices 0 to 4 are fixed, so both manager arrays need at least five entries.
        for (int i = 0; i <= 4; i++)
        {
            mainScenemanagerScript.menuRollOverSprite[i].gameObject.SetActive(false);
            mainScenemanagerScript.mainContentsCenter[i].gameObject.SetActive(false);
        }

        // The saved index selects both the rollover and the content to show.
        mainScenemanagerScript.menuRollOverSprite[nowSelectedMenu].gameObject.SetActive(true);
        mainScenemanagerScript.mainContentsCenter[nowSelectedMenu].gameObject.SetActive(true);
    }

    public void OnClick()
    {
        for (int i = 0; i <= 4; i++)
        {
            mainScenemanagerScript.menuRollOverSprite[i].gameObject.SetActive(false);
            mainScenemanagerScript.mainContentsCenter[i].gameObject.SetActive(false);
        }

        GameObject levelSelector = GameObject.FindGameObjectWithTag("LevelSelector");
        Destroy(levelSelector);

        MenuAction(MenuName);
        SoundManager.instance.ButtonClickSoundPlay();
    }

    void MenuAction(string menuname)
    {
        switch (menuname)
        {
            case "Delivery":
                StageInformation.instance.mainNavigationNum = 0;
                mainScenemanagerScript.mainContentsCenter[0].gameObject.SetActive(true);
                break;

            case "Upgrade":
                 StageInformation.instance.mainNavigationNum = 1;
                 mainScenemanagerScript.mainContentsCenter[1].gameObject.SetActive(true);
                 break;

            case "People":
                StageInformation.instance.mainNavigationNum = 2;
                mainScenemanagerScript.mainContentsCenter[2].gameObject.SetActive(true);
                break;

            case "Collect":
                StageInformation.instance.mainNavigationNum = 3;
                mainScenemanagerScript.mainContentsCenter[3].gameObject.SetActive(true);
               break;

            case "Shop":
                StageInformation.instance.mainNavigationNum = 4;
                mainScenemanagerScript.mainContentsCenter[4].gameObject.SetActive(true);
                break;

            default:
                break;
        }

        // This button's own rollover is turned on after the tab switch, even for an unknown name.
        rollOver.gameObject.SetActive(true);
    }

    void Update()
    {

    }
}
