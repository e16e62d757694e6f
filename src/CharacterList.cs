/*
 * Drives one character entry in a shop list. At start it picks which panel and buttons to show
 * from the character's activation and selection state in PlayerManager, then fills the work-count
 * and price labels. Buying checks the gold or ruby balance on ShopManager. It then either stores
 * the pending purchase on ShopManager and opens the shared purchase popup, or shows the
 * not-enough-points message. The use and now-playing buttons both open the player info popup for
 * this character.
 */
using UnityEngine;

public class CharacterList : MonoBehaviour
{
	//___set___\\
	public GameObject playerInfoPopup;
	
	/// <summary>
	/// One-based character number; PlayerManager arrays are indexed with playerNum-1, so 1 reads
	/// element 0.
	/// </summary>
	public int playerNum;
	private string purchaseItemName = "ActivatePlayer";
	public string needPointTypeForPlayer;
	public int characterPrice;
	
	public GameObject afterActivationSet;
	public GameObject beforeActivationSet;
	
	public GameObject btPurchase;
	public GameObject btAvailable;
	public GameObject btNowPlaying;
	
	public UILabel nowWorkCountLabel;
	public UILabel totalWorkCountLabel;
	public UILabel characterPriceLabel;

	public UISprite pointTypeSpritePlayer;
	
	//___Scripts___\\
	private MainSceneManager mainSceneManagerScript;
	
	void Awake ()
	{
		mainSceneManagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
	}
	
	// Use this for initialization
	void Start ()
	{
		//Check player Activation
		StatusChoice ();
		ListLabelRefresh ();
	}

	//캐릭터 활성화 상태 보여출 status
	private void StatusChoice ()
	{
		//handleplayer
		if (PlayerManager.instance.playerActivation[playerNum-1] == 1)
		{
			afterActivationSet.SetActive (true);
			beforeActivationSet.SetActive (false);

			// nowSelectedPlayer is compared as a zero-based index, whereas nowShowPlayer below
			// receives the one-based playerNum.
			if (PlayerManager.instance.nowSelectedPlayer == playerNum-1)
			{
				btPurchase.SetActive (false);
				btAvailable.SetActive (false);
				btNowPlaying.SetActive (true);
			} else {
				btPurchase.SetActive (false);
				btAvailable.SetActive (true);
				btNowPlaying.SetActive (false);
			}
		} else {
			afterActivationSet.SetActive (false);
			beforeActivationSet.SetActive (true);
			btPurchase.SetActive (true);
			btAvailable.SetActive (false);
			btNowPlaying.SetActive (false);
		}
	}

	//리스트 갱신
	public void ListLabelRefresh ()
	{
		//labelRefresh
		nowWorkCountLabel.text = PlayerManager.instance.playerWorkLevel[playerNum-1].ToString ();
		totalWorkCountLabel.text = PlayerManager.instance.totalWorkCount[playerNum-1].ToString ();
		characterPriceLabel.text = characterPrice.ToString ();
		// Any type other than "ruby" shows the gold icon.
		if (needPointTypeForPlayer == "ruby")
		{
			pointTypeSpritePlayer.spriteName = "icon_ruby";
		} else {
			pointTypeSpritePlayer.spriteName = "icon_gold";
		}
	}

	private void ButtonSelection ()
	{

	}
	//function field

	//구입하기 버튼 눌렀을 때
	public void PurchaseButton ()
	{
		ShopManager.instance.PointDataLoad ();

		//2 경우 나누기
		//gold
		if (needPointTypeForPlayer == "gold")
		{
			//if point available
			if (ShopManager.instance.loadGoldNum >= characterPrice)
			{
				PurchaseInAction ();
			} else {
				mainSceneManagerScript.MPopOpen ("purchase");
				//called confirm popup - 포인트부족
			}
		//ruby
		} else if (needPointTypeForPlayer == "ruby")
		{
			if (ShopManager.instance.loadRubyNum >= characterPrice)
			{
				PurchaseInAction ();
			} else {
				mainSceneManagerScript.MPopOpen ("purchase");
				//called confirm popup - 포인트부족
			}
		}
		SoundManager.instance.ButtonClickSoundPlay ();
	} //구입버튼 끝

	//구입하기 버튼눌림
	private void PurchaseInAction ()
	{
		// The pending purchase is written to these four ShopManager fields before the popup is
		// shown; purchaseItemNumber gets the one-based playerNum.
		ShopManager.instance.purchaseItemName = purchaseItemName;
		ShopManager.instance.purchaseItemNumber = playerNum;
		ShopManager.instance.needPointType = needPointTypeForPlayer;
		ShopManager.instance.needPointAmount = characterPrice;

		mainSceneManagerScript.PurchasePopupOpen ();
	}

	//사용하기 버튼 눌렀을 때
	public void AvailableButton ()
	{
		//playerInfoPopup
		PlayerManager.instance.nowShowPlayer = playerNum;
		playerInfoPopup.SetActive (true);
		SoundManager.instance.ButtonClickSoundPlay ();
	}

	//사용중 눌렀을 때
	public void NowPlayingButtion ()
	{
		//playerInfoPopup
		PlayerManager.instance.nowShowPlayer = playerNum;
		playerInfoPopup.SetActive (true);
		SoundManager.instance.ButtonClickSoundPlay ();
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
