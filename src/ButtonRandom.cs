using UnityEngine;

public class ButtonRandom : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
		
	}
	
	public void OnClick ()
	{
		// Set before loading the scene. StageInformation resets it to "designed" only in its own
		// Start.
		StageInformation.instance.boardType = "random";
		LevelDataManager.instance.RandomLevelRewardLoad ();
		StageInformation.instance.PlaySceneMove ();
		SoundManager.instance.ButtonClickSoundPlay ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
