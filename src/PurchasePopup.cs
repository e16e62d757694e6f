/*
 * Confirms a purchase whose price and point type ShopManager holds. Start fills the price labels
 * once. Buy asks ShopManager to apply the cost and swaps the check view for a confirmation. Cancel
 * restores the check view, hides the popup and reloads MainScene.
 */
using UnityEngine;

public class PurchasePopup : MonoBehaviour {

    public GameObject checkMessageSet;
    public GameObject checkButtonSet;
    public GameObject confirmMessage;
    public GameObject closeButtion;

    public UILabel pointNumCheck;
    public UILabel pointTypeCheck;

	void Start () {

        // needPointAmount and needPointType must be set before the popup first activates, as
        // StageListItem.PurchaseInAction does.
        pointNumCheck.text     = ShopManager.instance.needPointAmount.ToString();
        pointTypeCheck.text     = ShopManager.instance.needPointType.ToString();
	}

    public void PurchaseButtonClick()
    {
        SoundManager.instance.ButtonClickSoundPlay();
        ShopManager.instance.PointCalculation();
        checkMessageSet.SetActive(false);
        checkButtonSet.SetActive(false);
        confirmMessage.SetActive(true);
        closeButtion.SetActive(true);
    }

    public void CancelButtionClick()
    {
        SoundManager.instance.ButtonClickSoundPlay();
        checkMessageSet.SetActive(true);
        checkButtonSet.SetActive(true);
        confirmMessage.SetActive(false);
        closeButtion.SetActive(false);
        this.gameObject.SetActive(false);
        Application.LoadLevel("MainScene");
    }

	void Update () {
	
	}
}
