/*
 * A shop entry for one collectible item. At start it refreshes player stats, shows the owned or
 * unowned layout from PlayerManager's collectItemActivation, and writes the price label. Its
 * purchase flow matches the character list: it checks the gold or ruby balance, then either fills
 * ShopManager's pending purchase fields and opens the purchase popup, or shows the
 * not-enough-points message.
 */
using UnityEngine;

public class CollectItemList : MonoBehaviour
{
	//___set___\\
	public string collectItemName;
	/// <summary>
	/// One-based item number; activation is read at collectItemNum-1.
	/// </summary>
	public int collectItemNum;
	public int collectItemPrice;
	public string purchasePointType;

	public GameObject afterInfoSet;
	public GameObject beforeInfoSet;

	public UILabel collectItemPriceLabel;

	public GameObject btPurchase;
	public GameObject nowWorkingTag;

	//___script___\\
	private MainSceneManager mainSceneManagerScript;

	void Awake ()
	{
		mainSceneManagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
	}

	// Use this for initialization
	void Start ()
	{
		PlayerManager.instance.PlayerStatRefresh ();
		//Check player Activation
		CollectItemStatusChoice ();
		CollectItemLabelRefresh ();
	}
	
	private void CollectItemStatusChoice ()
	{
		//handleplayer
		if (PlayerManager.instance.collectItemActivation[collectItemNum-1] == 1)
		{
			afterInfoSet.SetActive (true);
			nowWorkingTag.SetActive (true);
			beforeInfoSet.SetActive (false);
			btPurchase.SetActive (false);
		} else {
			afterInfoSet.SetActive (false);
			nowWorkingTag.SetActive (false);
			beforeInfoSet.SetActive (true);
			btPurchase.SetActive (true);
		}
	}

	public void CollectItemLabelRefresh ()
	{
		collectItemPriceLabel.text = collectItemPrice.ToString ();
	}

	public void PurchaseButtionClick ()
	{
		ShopManager.instance.PointDataLoad ();
		
		// No click sound is played from this handler, and a type other than "gold" or "ruby" does
		// nothing.
		if (purchasePointType == "gold")
		{
			//if point available
			if (ShopManager.instance.loadGoldNum >= collectItemPrice)
			{
				PurchaseInAction ();
			} else {
				mainSceneManagerScript.MPopOpen ("purchase");
				//called confirm popup - 포인트부족
			}
			//ruby
		} else if (purchasePointType == "ruby")
		{
			if (ShopManager.instance.loadRubyNum >= collectItemPrice)
			{
				PurchaseInAction ();
			} else {
				mainSceneManagerScript.MPopOpen ("purchase");
				//called confirm popup - 포인트부족
			}
		}
	} //구입버튼 끝

	private void PurchaseInAction ()
	{
		// Also sets StageInformation's mainNavigationNum to 2 before the popup opens, which
		// character purchases do not set.
		StageInformation.instance.mainNavigationNum = 2;
		ShopManager.instance.purchaseItemName = collectItemName;
		ShopManager.instance.purchaseItemNumber = collectItemNum;
		ShopManager.instance.needPointType = purchasePointType;
		ShopManager.instance.needPointAmount = collectItemPrice;
		
		mainSceneManagerScript.PurchasePopupOpen ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
