/*
 * The level-select panel for the current stage world. It marks the world's flag once, then on each
 * refresh works out whether the current level is cleared, next to play or locked. It publishes
 * that state to LevelDataManager and fills the level and reward labels. Level numbers come from
 * StageInformation, which BtLvlSelect changes before calling UILabelRefresh.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour
{
	public GameObject[] stageFlag;
	public GameObject[] clearFlag;

	public UILabel maxLevelLabel;
	public UILabel SelectedLevelLabel;
	
	public UISprite rewardTypeSprite;
	public UILabel rewardGoldLabel;
	public UILabel rewardRubyLabel;
	public UILabel rewardRandomGoldLabel;
	
	private string stageWorldName;
	private int stageWorldNum;
	
	public int clearLevelNum;
	public int currentLevelNum;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		LevelSelectorInitialize ();
	}

	public void LevelSelectorInitialize ()
	{
		stageWorldName = StageInformation.instance.stageName;
		
		stageWorldNumbering(stageWorldName);
		stageFlagInitialize ();
		
		UILabelRefresh ();
	}

	public void UILabelRefresh ()
	{
		// Runs before the labels are filled, so availableLevel and clearCheckLoad already match
		// the level shown when the play button reads them.
		LevelLockCheck ();
		
		LevelDataManager.instance.LevelRewardLoad ();
		
		maxLevelLabel.text = StageInformation.instance.maxLevelNum.ToString ();
		SelectedLevelLabel.text = StageInformation.instance.currentLevelNum.ToString ();
		rewardGoldLabel.text = LevelDataManager.instance.rewardAmountLoad.ToString ();
		
		if (LevelDataManager.instance.rewardTypeLoad == "ruby")
		{
			rewardTypeSprite.spriteName = "icon_ruby";
		} else {
			rewardTypeSprite.spriteName = "icon_gold";
		}
	}

	public void LevelLockCheck ()
	{
		// clearFlag needs at least three entries: 0 locked, 1 cleared, 2 next playable.
		for (int x = 0; x < 3; x++)
		{
			clearFlag[x].SetActive (false);
		}

		// This test must come first, because clear+1 would also satisfy the last branch. With 4
		// levels cleared, level 5 shows flag 2, level 3 shows flag 1, and level 7 shows flag 0 and
		// becomes unavailable.
		if (StageInformation.instance.currentLevelNum == StageInformation.instance.clearLevelNum + 1)
		{
			clearFlag[2].SetActive (true);
			LevelDataManager.instance.clearCheckLoad = false;
			LevelDataManager.instance.availableLevel = true;
		} else if (StageInformation.instance.currentLevelNum <= StageInformation.instance.clearLevelNum)
		{
			clearFlag[1].SetActive (true);
			LevelDataManager.instance.clearCheckLoad = true;
			LevelDataManager.instance.availableLevel = true;
		} else if (StageInformation.instance.currentLevelNum > StageInformation.instance.clearLevelNum)
		{
			clearFlag[0].SetActive (true);
			LevelDataManager.instance.clearCheckLoad = false;
			LevelDataManager.instance.availableLevel = false;
		}
	}

	private void stageFlagInitialize ()
	{
		// Only turns a flag on; stageFlag needs an entry for each mapped world, up to index 3.
		stageFlag[stageWorldNum].SetActive (true);
	}
	
	private void stageWorldNumbering (string stageName)
	{
		switch (stageName)
		{
		case "stage1":
			stageWorldNum = 0;
			break;
		case "stage2":
			stageWorldNum = 1;
			break;
		case "stage3":
			stageWorldNum = 2;
			break;
		case "stage4":
			stageWorldNum = 3;
			break;
		// Unknown names fall back to the first world's flag.
		default:
			stageWorldNum = 0;
			break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
