/*
 * The main menu controller. It keeps the gold and ruby labels in sync with saved rewards, opens
 * the level selector, and owns the shared message popup and purchase popup that list items and
 * buttons call into.
 */
using UnityEngine;


public class MainSceneManager : MonoBehaviour
{

	public UISprite[] menuRollOverSprite;
	public GameObject[] mainContentsCenter;
	public GameObject levelSelectorObject;
	//save Data

	public UILabel savedGoldLabel;
	public UILabel savedRubyLabel;
	public UILabel savedSendBoxLabel;

	public GameObject mainMessagePopUp;
	public UILabel mainMessageLabel;


	public GameObject purchasePopupObject;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		SoundManager.instance.OnOffCheckLoad ();

		// Refreshes once now, then every 10 seconds starting after 1 second; InvokeRepeating finds
		// the method by its name string.
		MainSceneGUIRefesh ();
		//gui refesh 
		InvokeRepeating("MainSceneGUIRefesh", 1f, 10.0f);
	}

	//___methods___\\

	//level Selector Open
	public void LevelSelectorOpen ()
	{
		mainContentsCenter [0].SetActive (false);
		// Instantiates the selector prefab under the object named Camera and centres it at local
		// zero.
		GameObject o = NGUITools.AddChild (GameObject.Find("Camera"), levelSelectorObject);
		o.transform.localPosition = Vector3.zero;
	}

	//mainSceneRefesh
	public void MainSceneGUIRefesh ()
	{
		LevelDataManager.instance.SavedRewardDataLoad ();
		savedGoldLabel.text = LevelDataManager.instance.savedGoldLoad.ToString ();
		savedRubyLabel.text = LevelDataManager.instance.savedRubyLoad.ToString ();
	}

	//popup Open

	public void MPopOpen (string callmessage)
	{
		mainMessagePopUp.SetActive (true);

		// Unknown messages still open the popup but keep whatever text the label already had.
		switch (callmessage)
		{
		case "level":
			mainMessageLabel.text = I2.Loc.ScriptLocalization.Get ("Messages/msg_level_locked");
			break;
		case "ending":
			mainMessageLabel.text = I2.Loc.ScriptLocalization.Get ("Messages/ending_noclear");
			break;
		case "purchase":
			mainMessageLabel.text = I2.Loc.ScriptLocalization.Get ("Messages/purchase_fail_message");
			break;
		default:
			break;
		}
	}

	//popup Colse

	public void MPopClose ()
	{
		mainMessagePopUp.SetActive (false);
	}

	public void PurchasePopupOpen ()
	{
		purchasePopupObject.SetActive (true);
	}
	//___Update___\\

	// Update is called once per frame
	void Update ()
	{
	
	}
}
