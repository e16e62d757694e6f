using UnityEngine;

/// <summary>
/// Persistent singleton holding the couriers and companions owned, the selected courier and each
/// courier's work. The arrays are zero-based, so courier 1 is slot 0; the scene sizes them.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	public int nowSelectedPlayer;
	public int nowShowPlayer;
	public int[] playerActivation;
	public int[] playerWorkLevel;
	public int[] totalWorkCount;	//work each courier needs for its ending
	public int[] collectItemActivation;

	//__Instance Region__\\
	public static PlayerManager instance = null;
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
		else if (instance != this) {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad (gameObject);

		PlayerStatRefresh ();
	}

	public void PlayerStatRefresh ()
	{
		nowSelectedPlayer = ES2.Load<int> ("NowSelectedPlayer");

		for (int i = 0; i < playerActivation.Length; i++)
		{
			playerActivation [i] = ES2.Load<int> ("ActivatePlayer" + (i+1));
			playerWorkLevel [i] = ES2.Load<int> ("WorkingPlayer" + (i+1));
		}

		for (int i = 0; i < collectItemActivation.Length; i++)
		{
			collectItemActivation [i] = ES2.Load<int> ("CollectItem" + (i+1));
		}
	}

	/// <summary>
	/// One more work for the zero-based courier, up to the work its ending needs.
	/// </summary>
	public void AddWorkNumber (int player)
	{
		if (playerWorkLevel [player] < totalWorkCount [player])
		{
			playerWorkLevel [player]++;
			StatController.instance.SetES2 ("WorkingPlayer" + (player+1), playerWorkLevel [player]);
		}
	}

	public void ChanageCharacter (int player)
	{
		nowSelectedPlayer = player;
		StatController.instance.SetES2 ("NowSelectedPlayer", player);
	}

	public void CheckCollectInvoke ()
	{
		PlayerStatRefresh ();
	}
}
