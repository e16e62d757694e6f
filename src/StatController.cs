/*
 * Runs a one-time reset of all saved ES2 data on first launch, using a GameStart flag. It also
 * provides helpers that write a key only when it already exists. The reset seeds defaults read
 * elsewhere, such as sound settings, stage activation, clear counts and starting currency.
 */
using UnityEngine;

public class StatController : MonoBehaviour
{
	/// <summary>
	/// 0 means the defaults have not been written yet; 1 means they have.
	/// </summary>
	private int gameStart; //게임 처음 시작
	
	//instance
	public static StatController instance = null;
	void Awake()
	{
		//instance 지정부
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy(this.gameObject);
		}
		
		DontDestroyOnLoad (gameObject);

		//최초 한 번만 리셋하기
		if (ES2.Exists ("GameStart"))
		{
			gameStart = ES2.Load <int> ("GameStart");
		} else {
			ES2.Save (0, "GameStart");
		}
		
		gameStart = ES2.Load <int> ("GameStart");

		// ResetAllPrefs itself writes GameStart as 0, so saving 1 must come after it; later
		// launches read 1 and skip the reset.
		if (gameStart == 0)
		{
			ResetAllPrefs ();
			ES2.Save (1, "GameStart");
		}		
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	//전체 리셋
	private void ResetAllPrefs()
	{
		//////////////////////////////게임 최초시작 체크 변수 리셋
		ES2.Save (0, "GameStart");

		//////////////////////////////광고,옵션
		ES2.Save("on", "AdmobCheck");
		// Sound keys read by SoundManager.OnOffCheckLoad, which treats only "on" as enabled.
		ES2.Save("on", "BgmControl");
		ES2.Save("on", "SoundEffectControl");
		ES2.Save(1, "AdsAvailables");
		ES2.Save(string.Empty, "lastAdsTime");

		//////////////////////////////////// shop 구입 창
		ES2.Save(1, "BuyDeleveryman");
		ES2.Save(0, "BuyBusinessman");

		/////////////////////////////////// level Clear load

		ES2.Save(0, "LevelClearStage1");
		ES2.Save(0, "LevelClearStage2");
		ES2.Save(0, "LevelClearStage3");
		ES2.Save(0, "LevelClearStage4");
		ES2.Save(0, "LevelClearStage5");
		ES2.Save(0, "LevelClearStage6");
		ES2.Save(0, "LevelClearStage7");
		ES2.Save(0, "LevelClearStage8");
		ES2.Save(0, "LevelClearStage9");
		ES2.Save(0, "LevelClearStage10");
		ES2.Save(0, "LevelClearStage11");
		ES2.Save(0, "LevelClearStage12");
		ES2.Save(0, "LevelClearStage13");
		ES2.Save(0, "LevelClearStage14");
		ES2.Save(0, "LevelClearStage15");

		ES2.Save("Stage1","NowStageName");
		// Only stage 1 starts active; StageInformation reads these keys from ActivateStage1
		// onward.
		ES2.Save(1, "ActivateStage1");
		ES2.Save(0, "ActivateStage2");
		ES2.Save(0, "ActivateStage3");
		ES2.Save(0, "ActivateStage4");
		ES2.Save(0, "ActivateStage5");
		ES2.Save(0, "ActivateStage6");
		ES2.Save(0, "ActivateStage7");
		ES2.Save(0, "ActivateStage8");
		ES2.Save(0, "ActivateStage9");
		ES2.Save(0, "ActivateStage10");
		ES2.Save(0, "ActivateStage11");
		ES2.Save(0, "ActivateStage12");
		ES2.Save(0, "ActivateStage13");
		ES2.Save(0, "ActivateStage14");
		ES2.Save(0, "ActivateStage15");

		ES2.Save(0, "NowSelectedPlayer");

		// Only the first of the 20 characters starts unlocked.
		ES2.Save(1, "ActivatePlayer1");
		ES2.Save(0, "ActivatePlayer2");
		ES2.Save(0, "ActivatePlayer3");
		ES2.Save(0, "ActivatePlayer4");
		ES2.Save(0, "ActivatePlayer5");
		ES2.Save(0, "ActivatePlayer6");
		ES2.Save(0, "ActivatePlayer7");
		ES2.Save(0, "ActivatePlayer8");
		ES2.Save(0, "ActivatePlayer9");
		ES2.Save(0, "ActivatePlayer10");
		ES2.Save(0, "ActivatePlayer11");
		ES2.Save(0, "ActivatePlayer12");
		ES2.Save(0, "ActivatePlayer13");
		ES2.Save(0, "ActivatePlayer14");
		ES2.Save(0, "ActivatePlayer15");
		ES2.Save(0, "ActivatePlayer16");
		ES2.Save(0, "ActivatePlayer17");
		ES2.Save(0, "ActivatePlayer18");
		ES2.Save(0, "ActivatePlayer19");
		ES2.Save(0, "ActivatePlayer20");

		// Per-character work counts, clear counts and collectible ownership all start at 0, with
		// 20 entries each.
		ES2.Save(0, "WorkingPlayer1");
		ES2.Save(0, "WorkingPlayer2");
		ES2.Save(0, "WorkingPlayer3");
		ES2.Save(0, "WorkingPlayer4");
		ES2.Save(0, "WorkingPlayer5");
		ES2.Save(0, "WorkingPlayer6");
		ES2.Save(0, "WorkingPlayer7");
		ES2.Save(0, "WorkingPlayer8");
		ES2.Save(0, "WorkingPlayer9");
		ES2.Save(0, "WorkingPlayer10");
		ES2.Save(0, "WorkingPlayer11");
		ES2.Save(0, "WorkingPlayer12");
		ES2.Save(0, "WorkingPlayer13");
		ES2.Save(0, "WorkingPlayer14");
		ES2.Save(0, "WorkingPlayer15");
		ES2.Save(0, "WorkingPlayer16");
		ES2.Save(0, "WorkingPlayer17");
		ES2.Save(0, "WorkingPlayer18");
		ES2.Save(0, "WorkingPlayer19");
		ES2.Save(0, "WorkingPlayer20");

		ES2.Save(0, "ClearPlayer1");
		ES2.Save(0, "ClearPlayer2");
		ES2.Save(0, "ClearPlayer3");
		ES2.Save(0, "ClearPlayer4");
		ES2.Save(0, "ClearPlayer5");
		ES2.Save(0, "ClearPlayer6");
		ES2.Save(0, "ClearPlayer7");
		ES2.Save(0, "ClearPlayer8");
		ES2.Save(0, "ClearPlayer9");
		ES2.Save(0, "ClearPlayer10");
		ES2.Save(0, "ClearPlayer11");
		ES2.Save(0, "ClearPlayer12");
		ES2.Save(0, "ClearPlayer13");
		ES2.Save(0, "ClearPlayer14");
		ES2.Save(0, "ClearPlayer15");
		ES2.Save(0, "ClearPlayer16");
		ES2.Save(0, "ClearPlayer17");
		ES2.Save(0, "ClearPlayer18");
		ES2.Save(0, "ClearPlayer19");
		ES2.Save(0, "ClearPlayer20");

		ES2.Save(0, "CollectItem1");
		ES2.Save(0, "CollectItem2");
		ES2.Save(0, "CollectItem3");
		ES2.Save(0, "CollectItem4");
		ES2.Save(0, "CollectItem5");
		ES2.Save(0, "CollectItem6");
		ES2.Save(0, "CollectItem7");
		ES2.Save(0, "CollectItem8");
		ES2.Save(0, "CollectItem9");
		ES2.Save(0, "CollectItem10");
		ES2.Save(0, "CollectItem11");
		ES2.Save(0, "CollectItem12");
		ES2.Save(0, "CollectItem13");
		ES2.Save(0, "CollectItem14");
		ES2.Save(0, "CollectItem15");
		ES2.Save(0, "CollectItem16");
		ES2.Save(0, "CollectItem17");
		ES2.Save(0, "CollectItem18");
		ES2.Save(0, "CollectItem19");
		ES2.Save(0, "CollectItem20");

		// The starting balance is 500 gold and 10 ruby.
		ES2.Save(500, "SavedGold");
		ES2.Save(10, "SavedRuby");
		ES2.Save(0, "SendBox");
	}

	public void ResetPrefsForReplay ()
	{
	}

	//save세팅
	public void SetES2(string ES2Key, int intValue)
	{
		// Writes only over an existing key, so these helpers never create a missing key.
		if (ES2.Exists (ES2Key))
		{
			ES2.Save (intValue, ES2Key);
		}
	}

	public void SetES2(string ES2Key, string strValue)
	{
		// An empty string is never saved.
		if (strValue != string.Empty && ES2.Exists (ES2Key))
		{
			ES2.Save (strValue, ES2Key);
		}
	}

	/// <summary>
	/// With the default 0, a one-argument call such as SetES2(key) resolves to this overload and
	/// writes nothing; a nonzero float is saved only over an existing key.
	/// </summary>
	public void SetES2(string ES2Key, float fltValue = 0)
	{
		if (fltValue != 0 && ES2.Exists(ES2Key))
		{
			ES2.Save (fltValue, ES2Key);
		}
	}

	 public void SavedDataLoad (string ES2Key)
	 {
		 if (ES2.Exists(ES2Key))
		 {
			 ES2.Load<int>(ES2Key);
		 }
	 }
	 
	 private void SaveAllES2 ()
	 {

	 }


	//Update is called once per frame
	void Update ()
	{

	}
}
