/*
 * Spawns a floating number under a UI canvas at a given position, shown as a magenta loss or a
 * yellow gain.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectTextManager : MonoBehaviour
{
	public GameObject effectText;
	public RectTransform canvasTransform;
	public float spped;
	public Vector3 direction;

	public void CreateEffectText(Vector3 position, int text, string numbertype)
	{	
		GameObject newText = Instantiate(effectText, position, Quaternion.identity);
		newText.transform.SetParent (canvasTransform);
		// Reparenting keeps the world scale by adjusting local scale, so this resets it to match
		// the canvas.
		newText.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
	
		// The match is exact and case-sensitive; any other value, null included, shows as a gain.
		if(numbertype =="damage")
		{
			newText.GetComponent<Text>().text = "-" + text.ToString();
			newText.GetComponent<Text>().color = Color.magenta;
		}else  
		{
			newText.GetComponent<Text>().text = "+" + text.ToString();
			newText.GetComponent<Text>().color = Color.yellow;
		}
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
