/*
 * Represents one stage entry in the stage list. Start sets maxLevel to the number of single-play
 * maps for stageWorldName and shows either the buy or the play controls, based on the stage's
 * activation flag. Play writes the stage, its level count and a starting level into
 * StageInformation before opening the level selector. Buy checks the saved gold or ruby balance
 * and hands the item to ShopManager for the purchase popup.
 */
using UnityEngine;

public class StageListItem : MonoBehaviour
{
    public string stageWorldName;
    /// <summary>
    /// Counts from 1; the activation flag for stage 1 is at index 0.
    /// </summary>
    public int stageNumber;
    public string activationItemName;
    public int maxLevel;
    /// <summary>
    /// Expected to be gold or ruby: any other value shows the gold icon, and PurchaseButtionClick
    /// then does nothing.
    /// </summary>
    public string purchaseType;
    public int purcahsePrice;

    public GameObject btPurchaseStage;
    public GameObject btPlayStage;
    public GameObject beforeListInfo;
    public GameObject afterListInfo;
    public UILabel stagePriceLabel;
    public UISprite pointTypeSprite;

    MainSceneManager mainSceneManagerScript;

    void Awake()
    {
        mainSceneManagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
    }

    void Start() {

        // Overwrites the Inspector value of maxLevel; an unknown world name keeps it.
        switch (stageWorldName)
        {
            case "stage1":
                maxLevel = WorldMapData.instance.single_stage1.Length;
                break;
            case "stage2":
                maxLevel = WorldMapData.instance.single_stage2.Length;
                break;
            case "stage3":
                maxLevel = WorldMapData.instance.single_stage3.Length;
                break;
            case "stage4":
                maxLevel = WorldMapData.instance.single_stage4.Length;
                break;
            default:
                break;
        }

        StageListDataRefresh();
        StageListStatusChoice();
    }

    void StageListDataRefresh() {
        // Loads the saved activation flags that StageListStatusChoice reads right after.
        StageInformation.instance.StageActivationCheckLoad();

        if (purchaseType == "ruby")
        {
            pointTypeSprite.spriteName = "icon_ruby";
        }
        else {
            pointTypeSprite.spriteName = "icon_gold";
        }
        stagePriceLabel.text = purcahsePrice.ToString();
    }

    void StageListStatusChoice() {
        // A flag of 1 means unlocked and shows the play controls while hiding the purchase ones;
        // any other value shows the purchase side.
        if (StageInformation.instance.stageActivationCheck[stageNumber - 1] == 1)
        {
            btPurchaseStage.SetActive(false);
            beforeListInfo.SetActive(false);
            btPlayStage.SetActive(true);
            afterListInfo.SetActive(true);
        }
        else
        {
            btPurchaseStage.SetActive(true);
            beforeListInfo.SetActive(true);
            btPlayStage.SetActive(false);
            afterListInfo.SetActive(false);
        }
    }

    public void ButtonClickAction() {
        StageInformation.instance.stageName = stageWorldName;
        StageInformation.instance.maxLevelNum = maxLevel;
        // clearLevelNum is read only after this load.
        StageInformation.instance.ClearLevelLoad();

        if (StageInformation.instance.clearLevelNum != 0)
        {
            // With maxLevel 10 and 4 cleared the selector opens on 5; with 10 cleared it stays on
            // 10. currentLevelNum may still hold another stage's level, so only the clears count.
            if (StageInformation.instance.clearLevelNum == StageInformation.instance.maxLevelNum)
            {
                StageInformation.instance.currentLevelNum = maxLevel;
            } 
            else
            {
                StageInformation.instance.currentLevelNum = StageInformation.instance.clearLevelNum + 1;
            }
        }
        else {
            // A stage with no clears starts at level 1.
            StageInformation.instance.currentLevelNum = 1;
        }

        mainSceneManagerScript.LevelSelectorOpen();
        SoundManager.instance.ButtonClickSoundPlay();
    }

    public void PurchaseButtionClick() {
        ShopManager.instance.PointDataLoad();

        if (purchaseType == "gold")
        {
            // A balance equal to the price is enough.
            if (ShopManager.instance.loadGoldNum >= purcahsePrice)
            {
                PurchaseInAction();
            }
            else {
                // Too few points opens the manager's "purchase" message popup instead.
                mainSceneManagerScript.MPopOpen("purchase");
            }
        }
        else if (purchaseType == "ruby") {
            if (ShopManager.instance.loadRubyNum >= purcahsePrice)
            {
                PurchaseInAction();
            }
            else {
                mainSceneManagerScript.MPopOpen("purchase");
            }
        }
    }

    void PurchaseInAction() {
        // Navigation index 0 is the Delivery tab, so the next main-scene load reopens it. The
        // purchase popup reads the item, number, point type and price set here.
        StageInformation.instance.mainNavigationNum = 0;
        ShopManager.instance.purchaseItemName = activationItemName;
        ShopManager.instance.purchaseItemNumber = stageNumber;
        ShopManager.instance.needPointType = purchaseType;
        ShopManager.instance.needPointAmount = purcahsePrice;
        mainSceneManagerScript.PurchasePopupOpen();
    }

    void Update() {
    }
}
