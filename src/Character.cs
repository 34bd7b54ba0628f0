using UnityEngine;

public class Character : MonoBehaviour {
	public int health;
	public int damage;
	public int level;
	public bool enemy;
	public int totalHealth;
	public int returnPoints;
	
	// Use this for initialization
	void Start () {
		// The starting health becomes the cap that healing and the health bar measure against.
		totalHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
