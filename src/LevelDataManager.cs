using UnityEngine;

/// <summary>
/// Persistent singleton holding the selected level's reward, time limit and maps, the saved
/// balances and the result of the level just played.
/// </summary>
public class LevelDataManager : MonoBehaviour
{
	/// <summary>
	/// LevelData.csv: stage,level,rewardType,rewardAmount,limitTime,multimapCheck,multimapStartPoint,multimapVolume.
	/// </summary>
	public TextAsset levelData;

	public string admobActivationCheck;
	public string rewardTypeLoad;
	public int rewardAmountLoad;
	public int limitTimeLoad;
	public int multimapCheck;
	public int multimapStartPoint;
	public int multimapVolume;
	public int multiCount;

	public bool playedLevelClearCheck;
	public bool playedRandomLevelClearCheck;
	public bool availableLevel;
	public bool clearCheckLoad;

	public int savedGoldLoad;
	public int savedRubyLoad;

	//__Instance Region__\\
	public static LevelDataManager instance = null;
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
		else if (instance != this) {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad (gameObject);

		admobActivationCheck = ES2.Load<string> ("AdmobCheck");
		SavedRewardDataLoad ();
	}

	public void SavedRewardDataLoad ()
	{
		savedGoldLoad = ES2.Load<int> ("SavedGold");
		savedRubyLoad = ES2.Load<int> ("SavedRuby");
	}

	public void LevelRewardLoad ()
	{
		LevelRowLoad (StageInformation.instance.currentLevelNum.ToString ());
	}

	public void RandomLevelRewardLoad ()
	{
		LevelRowLoad ("random");
	}

	/// <summary>
	/// Loads the row of the current stage for the level given, "random" for the random board.
	/// </summary>
	void LevelRowLoad (string level)
	{
		foreach (string line in levelData.text.Split (new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] row = line.Split (',');
			if (row [0] == StageInformation.instance.stageName && row [1] == level)
			{
				rewardTypeLoad = row [2];
				rewardAmountLoad = int.Parse (row [3]);
				limitTimeLoad = int.Parse (row [4]);
				multimapCheck = int.Parse (row [5]);
				multimapStartPoint = int.Parse (row [6]);
				multimapVolume = int.Parse (row [7]);
				multiCount = 0;
				return;
			}
		}
		Debug.LogWarning ("No level data for " + StageInformation.instance.stageName + " " + level);
	}
}
