/*
 * Applies this object's Character damage, or healing, to a tracked list of Characters every 0.8
 * seconds. Trigger enter and exit add and remove Characters whose enemy flag matches killEnemy,
 * without duplicates. DoDamage caps healing at totalHealth and destroys targets that reach zero
 * health, adding the target's EnemyMove pointsWorth to the pool when killEnemy is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Damage : MonoBehaviour {
	public bool killEnemy;
	public bool heal;
	List<Character> collisions = new List<Character>();
	float damageTimer = 0.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		damageTimer += Time.deltaTime;
		if(damageTimer > 0.8f)
		{	
			DoDamage();
			damageTimer = 0.0f;
		}
      }
 
    void OnTriggerEnter2D(Collider2D collider)
    {
		Character character = collider.gameObject.GetComponent<Character>();
		if(character != null)
		{
			// With killEnemy true only enemies are tracked, and with it false only non-enemies.
			if ((character.enemy && killEnemy) || (!character.enemy && !killEnemy))
			{
				if(collisions.Find(c => c != null && c.gameObject == character.gameObject) == null)
				{
	            	collisions.Add(character);
				}
			}
		}
	}	
 
    void OnTriggerExit2D(Collider2D collider)
    {
		Character character = collider.gameObject.GetComponent<Character>();
		if(character != null)
		{
			if ((character.enemy && killEnemy) || (!character.enemy && !killEnemy))
			{
				if(collisions.Find(c => c != null && c.gameObject == character.gameObject) != null)
				{
	            	collisions.Remove(character);
				}
			}
		}
    }
	
	void DoDamage()
	{
		for(int i = 0; i < collisions.Count; i++)
		{
			Character character = collisions[i];
			if(character != null)
			{
				if(heal)
				{
					// Healing stops at the maximum; for example, health 8 of 10 healed by 5
					// becomes 10, not 13.
					character.health = Mathf.Min(character.totalHealth, character.health + gameObject.GetComponent<Character>().damage);
				}
				else
				{
					character.health -= gameObject.GetComponent<Character>().damage;
					if(character.health <= 0)
					{
						if(killEnemy)
						{
							PointsManager p = GetComponent<PointsManager>();
							p.SetPoints(p.GetPoints() + character.GetComponent<EnemyMove>().pointsWorth);
						}
						collisions.Remove(character);
						// Remove shifts the later entries down by one, so stepping i back keeps
						// the next character from being skipped.
						i--;
						Destroy(character.gameObject);
					}				
				}
			}
		}
	}
}
