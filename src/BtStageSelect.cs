using UnityEngine;

public class BtStageSelect : MonoBehaviour
{
	
	private StageListItem stageListItemScript;
	
	void Awake ()
	{
		// StageListItem must be on this object or a parent, and it is looked up once.
		stageListItemScript = GetComponentInParent<StageListItem>();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void OnClick ()
	{
		stageListItemScript.ButtonClickAction ();
		SoundManager.instance.ButtonClickSoundPlay ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
