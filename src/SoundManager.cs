/*
 * A persistent audio singleton. Background music plays through the AudioSource on its own object,
 * while effects and button clicks go through PlaySceneSound as one-shots. On/off settings are read
 * as strings from ES2 keys that StatController seeds as "on", and most play methods check them
 * before playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	//1.Bgms
	public string bgmControl;
	public string soundEffectControl;
	public AudioClip BGM_MainScene;
	public AudioClip BGM_PlayScene;
	//2.PlaySceneSounds
	public AudioClip levelClearSound;
	public AudioClip levelFailedSound;
	public AudioClip playerMoveSound;
	public AudioClip playerChopSound;
	public AudioClip playerDamageSound;
	public AudioClip eatFoodSound;
	public AudioClip enemyMoveSound;
	//3.UI Sound
	public AudioClip buttonClickSound;

	//__Game Objects__\\
	public AudioSource PlaySceneSound;

	//__Instance Region__\\
	public static SoundManager instance = null;
	void Awake ()
	{
		//instance null == this
		if (instance == null) {
			instance = this;
		}
		//if 딴놈잇으면 y : 지워 n : 얘지워
		else if (instance != this) {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad (gameObject);
		
		
		//Bgm, Sound on off
		OnOffCheckLoad ();
		
	}

	void Start ()
	{
		//background music on off
		if (bgmControl == "off") {
			// Awake has loaded bgmControl before Start runs, so a saved "off" stops the music
			// here.
			this.GetComponent<AudioSource>().Stop ();
		}
	}

	//data 불러오기

	public void OnOffCheckLoad(){
		bgmControl = ES2.Load <string>("BgmControl");
		soundEffectControl = ES2.Load <string>("SoundEffectControl");
	}

	//Bgm changer
	public void BgmChanger (string ReceiveBgmName)
	{
		// With music off nothing changes, and only the names "main" and "play" select a clip.
		if (bgmControl == "on")
		{
			if (ReceiveBgmName == "main")
			{
				GetComponent<AudioSource>().clip = BGM_MainScene;
				GetComponent<AudioSource>().Play ();
			} else if (ReceiveBgmName == "play")
			{
				GetComponent<AudioSource>().clip = BGM_PlayScene;
				GetComponent<AudioSource>().Play ();
			}
		}
	}

	//In game Sound Player
	public void PlayerMoveSoundPlay ()
	{
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (playerMoveSound);
		}
	}

	public void PlayerChopSoundPlay ()
	{
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (playerChopSound);
		}
	}

	public void PlayerDamageSoundPlay ()
	{
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot(playerDamageSound);
		}
	}

	public void PlayerEatFoodSoundPlay ()
	{
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (eatFoodSound);
		}
	}

	public void EnemyMoveSoundPlay ()
	{
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (enemyMoveSound);
		}
	}

	public void ButtonClickSoundPlay ()
	{
		// Plays regardless of soundEffectControl, unlike the other effect methods.
		PlaySceneSound.PlayOneShot (buttonClickSound);
	}
	
	public void LevelClearSoundPlay ()
	{
		// The music stops even when effects are off, so a clear or a fail always ends the
		// background track.
		GetComponent<AudioSource>().Stop ();
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (levelClearSound);
		}
	}
	
	public void LevelFailedSoundPlay ()
	{
		GetComponent<AudioSource>().Stop ();
		if (soundEffectControl == "on")
		{
			PlaySceneSound.PlayOneShot (levelFailedSound);
		}
	}

	public void BgmSoundStop ()
	{
		GetComponent<AudioSource>().Stop ();
	}

	public void BgmSoundPlay ()
	{
		GetComponent<AudioSource>().Play();
	}

	//__Update__\\
	void Update ()
	{

	}
}
