/*
 * Shows either the ad-removal button or the ads-removed marker once at start, based on the admob
 * flag string held by LevelDataManager.
 */
using UnityEngine;

public class AdRemoveButton : MonoBehaviour
{
	
	public GameObject adRemoveButtonObject;
	public GameObject adRemovedObject;

	// Use this for initialization
	void Start ()
	{
		// Only the exact strings "on" and "off" are handled; any other value leaves both objects
		// in their scene state.
		if (LevelDataManager.instance.admobActivationCheck == "on")
		{
			adRemoveButtonObject.SetActive (true);
			adRemovedObject.SetActive (false);
		} else if (LevelDataManager.instance.admobActivationCheck == "off")
		{
			adRemoveButtonObject.SetActive (false);
			adRemovedObject.SetActive (true);
		}
			
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
