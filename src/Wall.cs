using UnityEngine;

public class Wall : MonoBehaviour
{
	public Sprite dmgSprite;				//Alternate sprite to display after Wall has been attacked by player.
	public Sprite dmgSprite2;				//Alternate sprite to display after Wall has been attacked by player second time.
	/// <summary>
	/// With a loss of 1 per hit, the default 3 hit points deactivate the wall on the third hit.
	/// </summary>
	public int hp = 3;                              //hit points for the wall.
	
	private SpriteRenderer spriteRenderer;  //Store a component reference to the attached SpriteRenderer.
	
	LevelManager levelManagerScript;
	
	void Awake ()
	{
		//Get a component reference to the SpriteRenderer.
		spriteRenderer = GetComponent<SpriteRenderer> ();
		levelManagerScript = GameObject.Find("LevelManager").GetComponent<LevelManager>();
	}
	
	/// <summary>
	/// The first hit shows dmgSprite and every later hit shows dmgSprite2. The wall effect spawns
	/// even on the hit that deactivates the wall.
	/// </summary>
	public void DamageWall (int loss)
	{
		//Set spriteRenderer to the damaged wall sprite.
        if (spriteRenderer.sprite != dmgSprite && spriteRenderer.sprite != dmgSprite2)
        {
            spriteRenderer.sprite = dmgSprite;
        }
        else
        {
            spriteRenderer.sprite = dmgSprite2;
        }
        
        
		//Subtract loss from hit point total.
		hp -= loss;
		
		//If hit points are less than or equal to zero:
		if(hp <= 0)
			//Disable the gameObject.
			gameObject.SetActive (false);
		
		//Create an instance of the wall effect prefab at the position of the wall.
		Instantiate (levelManagerScript.wallEffects, transform.position, Quaternion.identity);
	}
}
