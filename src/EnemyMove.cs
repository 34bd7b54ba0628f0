/*
 * Moves an enemy with random pushes until it touches a non-enemy Character of the same level, then
 * steps toward that target. Update re-arms `move` every changeRotation seconds, and FixedUpdate
 * uses it for one random force of magnitude speed. On trigger enter each Character loses health by
 * the other's damage. Leaving the chased target's trigger, or the target's destruction, sends the
 * enemy back to wandering.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {
	public float speed;
	public Vector2 velocity = new Vector2(1.0f, 1.0f);
	public float chaseSpeed;
	public int changeRotation;
	public int pointsWorth;
	
	bool move = false;
	float timePassed;
	bool detectedChild; 
	GameObject chase = null;

	// Use this for initialization
	void Start () {
		timePassed = 0.0f;
		move = true;
	}
	
	// Update is called once per frame
	void Update () {
		timePassed += Time.deltaTime;
		if(timePassed > changeRotation)
		{
			move = true;
			timePassed = 0.0f;
		}
	}
	
	void FixedUpdate()
	{
		if(!detectedChild)
		{
			if(move)
			{
				Vector3 vector = new Vector2(Random.Range(-100, 100), Random.Range(-100, 100));
				vector.Normalize();		
				velocity = vector * speed;	
				
				rigidbody2D.AddForce(velocity);
				move = false;
			}
		}
		else
		{
			if(chase == null)
			{				
				detectedChild = false;
			}
			else
			{
				float chaseMove = chaseSpeed * Time.deltaTime;
				// The Lerp fraction is step length over distance, so the enemy moves about
				// chaseSpeed*deltaTime units per step; for example, speed 2, a 0.02 s step and
				// distance 4 give 0.04/4 = 0.01 of the gap.
				transform.position = Vector3.Lerp(transform.position, chase.transform.position, chaseMove / Vector3.Distance(transform.position, chase.transform.position));
			}
		}
	} 
	
	void OnTriggerEnter2D(Collider2D collider)
    {
		Character character = collider.gameObject.GetComponent<Character>();
		if(character != null)
		{
			if(character.level == GetComponent<Character>().level 
				&& !character.enemy)
			{
				detectedChild = true;	
				chase = character.gameObject;
				GetComponent<Character>().health -= character.damage;
				character.health -= GetComponent<Character>().damage;
			}
		}
	}	
 
    void OnTriggerExit2D(Collider2D collider)
    {
		Character character = collider.gameObject.GetComponent<Character>();
		if(character != null && character.gameObject == chase)
		{
	        detectedChild = false;
		}
    }
}
