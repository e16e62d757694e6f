using UnityEngine;

/// <summary>
/// Persistent singleton for purchases: the lists store what is bought and its price here, and
/// PointCalculation charges it once the purchase popup confirms.
/// </summary>
public class ShopManager : MonoBehaviour
{
	public int loadGoldNum;
	public int loadRubyNum;

	public string purchaseItemName;
	public int purchaseItemNumber;
	public string needPointType;
	public int needPointAmount;

	//__Instance Region__\\
	public static ShopManager instance = null;
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
		else if (instance != this) {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	public void PointDataLoad ()
	{
		loadGoldNum = ES2.Load<int> ("SavedGold");
		loadRubyNum = ES2.Load<int> ("SavedRuby");
	}

	/// <summary>
	/// Takes the price off the balance of its point type and saves the item as owned, for example
	/// ActivateStage2 or CollectItem1.
	/// </summary>
	public void PointCalculation ()
	{
		PointDataLoad ();

		if (needPointType == "gold")
		{
			StatController.instance.SetES2 ("SavedGold", loadGoldNum - needPointAmount);
		} else if (needPointType == "ruby")
		{
			StatController.instance.SetES2 ("SavedRuby", loadRubyNum - needPointAmount);
		}

		StatController.instance.SetES2 (purchaseItemName + purchaseItemNumber, 1);
	}
}
