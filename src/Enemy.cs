using UnityEngine;

/// <summary>
/// An enemy on the board. On each enemy turn it steps one cell toward the player along the longer
/// distance, and attacks the player when the player stands on that cell.
/// </summary>
public class Enemy : MonoBehaviour
{
	public int playerDamage;

	private Transform target;

	void Start ()
	{
		GameObject.Find ("LevelManager").GetComponent<LevelManager> ().AddEnemyToList (this);
		target = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	public void MoveEnemy ()
	{
		int xDir = 0;
		int yDir = 0;
		Vector3 distance = target.position - transform.position;

		if (Mathf.Abs (distance.x) >= Mathf.Abs (distance.y))
		{
			xDir = distance.x > 0 ? 1 : -1;
		} else {
			yDir = distance.y > 0 ? 1 : -1;
		}

		Vector3 end = transform.position + new Vector3 (xDir, yDir, 0f);
		Collider2D hit = Physics2D.OverlapPoint (new Vector2 (end.x, end.y));

		// Anything but an empty cell or the player keeps the enemy where it is.
		if (hit == null)
		{
			transform.position = end;
			SoundManager.instance.EnemyMoveSoundPlay ();
		} else if (hit.tag == "Player")
		{
			hit.GetComponent<Player> ().LoseFood (playerDamage);
		}
	}
}
