using UnityEngine;

/// <summary>
/// The courier on the board. On the player's turn an input direction moves it one cell, chops a
/// breakable wall or is blocked, and then hands the turn to the enemies. It eats food, takes damage
/// from enemies and fire traps, and reaches the gateway or the receiver.
/// </summary>
public class Player : MonoBehaviour
{
	public int pointsPerFood = 10;
	public int trapDamage = 5;

	private int food;
	private LevelManager levelManagerScript;
	private EffectTextManager effectTextManagerScript;

	void Start ()
	{
		levelManagerScript = GameObject.Find ("LevelManager").GetComponent<LevelManager> ();
		effectTextManagerScript = GameObject.Find ("EffectTextManager").GetComponent<EffectTextManager> ();

		food = StageInformation.instance.playerFoodPoints;
		levelManagerScript.playerFoodLabel.text = food.ToString ();
	}

	void Update ()
	{
		// The result popup turns LevelManager off, and with it the player's input.
		if (!levelManagerScript.playersTurn || !levelManagerScript.enabled)
			return;

		int horizontal = (int) Input.GetAxisRaw ("Horizontal");
		int vertical = (int) Input.GetAxisRaw ("Vertical");

		if (horizontal != 0)
			vertical = 0;

		if (horizontal != 0 || vertical != 0)
			AttemptMove (horizontal, vertical);
	}

	void AttemptMove (int xDir, int yDir)
	{
		Vector3 end = transform.position + new Vector3 (xDir, yDir, 0f);
		Collider2D hit = Physics2D.OverlapPoint (new Vector2 (end.x, end.y));

		if (hit == null)
		{
			transform.position = end;
			SoundManager.instance.PlayerMoveSoundPlay ();
		} else if (hit.GetComponent<Wall> () != null)
		{
			hit.GetComponent<Wall> ().DamageWall (1);
			SoundManager.instance.PlayerChopSoundPlay ();
		}

		levelManagerScript.playersTurn = false;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Food")
		{
			food += pointsPerFood;
			levelManagerScript.playerFoodLabel.text = food.ToString ();
			SoundManager.instance.PlayerEatFoodSoundPlay ();
			Instantiate (levelManagerScript.foodEffects, transform.position, Quaternion.identity);
			effectTextManagerScript.CreateEffectText (transform.position, pointsPerFood, "food");
			other.gameObject.SetActive (false);
		} else if (other.tag == "Gateway" || other.tag == "Receiver")
		{
			levelManagerScript.GateReach ();
		} else if (other.tag == "Trap")
		{
			// TrapCheck turns the trap back on once the player leaves it, so it hurts once a visit.
			other.enabled = false;
			LoseFood (trapDamage);
		}
	}

	public void LoseFood (int loss)
	{
		food -= loss;
		levelManagerScript.playerFoodLabel.text = food.ToString ();
		SoundManager.instance.PlayerDamageSoundPlay ();
		Instantiate (levelManagerScript.hitEffects, transform.position, Quaternion.identity);
		effectTextManagerScript.CreateEffectText (transform.position, loss, "damage");

		if (food <= 0 && levelManagerScript.enabled)
		{
			levelManagerScript.GameOver ("fail");
		}
	}
}
