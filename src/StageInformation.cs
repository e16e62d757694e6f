/*
 * A persistent singleton holding the stage and level state shared across scenes: stage name, board
 * type, level numbers and rewards. It loads stage activation flags and per-stage cleared-level
 * counts from ES2 and switches to the play scene.
 */
using UnityEngine;

public class StageInformation : MonoBehaviour 
{

	//__Variables__\\
	public string[] StageInfoName;
	public int levelNumber;
	public int mainNavigationNum = 1;
	public int totalStageSet;	//전체 스테이지 갯수
	public int[] stageActivationCheck; //스테이지 활성화 체크
	public string stageName;
	public string boardType;
	public string clearRewardType;
	public int clearRewardAmount;
	public string receiverName;
	public int maxLevelNum; //현재 스테이지 최대 수 체크
	public int clearLevelNum;	//현재 스테이지 최대 클리어 수 확인
	public int currentLevelNum;	//describing Now Level
	public string clearLevelInStage;
	public int playerFoodPoints;
	public int fullScreenAdCheck;


	//__Instance Region__\\
	public static StageInformation instance = null;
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

	void Start ()
	{
		stageName = "stage1";
		boardType = "designed";

		//데이터 불러오기
		StageActivationCheckLoad ();
	}

	public void StageActivationCheckLoad ()
	{
		for (int i = 0; i < totalStageSet; i++)
		{
			// Keys are one-based, so index 0 reads ActivateStage1; the array must hold at least
			// totalStageSet entries.
			stageActivationCheck [i] = ES2.Load<int> ("ActivateStage"+(i+1));
		}
	}

	public float levelStartDelay = 2f;

	public void ClearLevelLoad ()
	{
		// Only stage1 to stage4 are mapped; any other name logs and leaves clearLevelNum and
		// clearLevelInStage as they were.
		switch (stageName)
		{
		case "stage1":
			clearLevelNum = ES2.Load <int> ("LevelClearStage1");
			clearLevelInStage = "LevelClearStage1";
			break;
		case "stage2":
			clearLevelNum = ES2.Load <int> ("LevelClearStage2");
			clearLevelInStage = "LevelClearStage2";
			break;
		case "stage3":
			clearLevelNum = ES2.Load <int> ("LevelClearStage3");
			clearLevelInStage = "LevelClearStage3";
			break;
		case "stage4":
			clearLevelNum = ES2.Load <int> ("LevelClearStage4");
			clearLevelInStage = "LevelClearStage4";
			break;
		default:
			Debug.Log ("Not Exist Level Clear Number");
			break;
		}
	}

	public void PlaySceneMove ()
	{
		// Loads by scene name; this object and the other DontDestroyOnLoad singletons carry over
		// into the new scene.
		Application.LoadLevel ("PlayScene");
	}

	void Update ()
	{

	}
}
