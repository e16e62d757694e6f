/*
 * An arrow button that steps StageInformation's shared current level number down or up and then
 * asks the tagged LevelSelector to redraw.
 */
using UnityEngine;

public class BtLvlSelect : MonoBehaviour 
{

	public string arrowBtName;

	private LevelSelector levelSelectorScript;

	void Awake ()
	{
		// Needs an object tagged LevelSelector in the scene by Awake.
		levelSelectorScript = GameObject.FindGameObjectWithTag("LevelSelector").GetComponent<LevelSelector>();
	}

	public void OnClick ()
	{
		// These guards keep the level within 1..maxLevelNum. With a max of 30, "right" at 30 and
		// "left" at 1 do nothing, but the click sound still plays.
		if (arrowBtName == "left" && StageInformation.instance.currentLevelNum >= 2)
		{
			StageInformation.instance.currentLevelNum--;
			levelSelectorScript.UILabelRefresh();
		} else if (arrowBtName == "right" && StageInformation.instance.currentLevelNum <= (StageInformation.instance.maxLevelNum-1))
		{
			StageInformation.instance.currentLevelNum++;
			levelSelectorScript.UILabelRefresh();
		}
		SoundManager.instance.ButtonClickSoundPlay ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
