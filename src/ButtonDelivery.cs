/*
 * The play button starts the play scene if the selected level is available, and otherwise shows
 * the level-locked message.
 */
using UnityEngine;

public class ButtonDelivery : MonoBehaviour
{
	private MainSceneManager mainSceneManagerScript;

	void Awake ()
	{
		mainSceneManagerScript = GameObject.Find("MainSceneManager").GetComponent<MainSceneManager>();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void OnClick ()
	{
		// availableLevel is set by LevelSelector.LevelLockCheck for the level currently shown.
		if (LevelDataManager.instance.availableLevel == true)
		{
			StageInformation.instance.PlaySceneMove ();
		} else {
			mainSceneManagerScript.MPopOpen ("level");
		}
		SoundManager.instance.ButtonClickSoundPlay ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
