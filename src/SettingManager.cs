using UnityEngine;

/// <summary>
/// The main scene's "SettingManager": opens and closes the ending popup.
/// </summary>
public class SettingManager : MonoBehaviour
{
	public GameObject endingPopup;

	public void EndingPopupOpen ()
	{
		endingPopup.SetActive (true);
	}

	public void EndingPopupClose ()
	{
		endingPopup.SetActive (false);
	}
}
