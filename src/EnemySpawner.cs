/*
 * Spawns enemies at random points on a circle of radius spawnDistance. The rate starts at
 * spawnInMinute per minute and grows by spawnCountIncrease with each spawn while staying below
 * spawnMaxInMinute. After spawnDisableTime seconds it switches the LevelManager to `level` and
 * disables itself.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// The interval between spawns is 60/spawnInMinute seconds; for example, 12 per minute
		// gives one enemy every 5 seconds.
		if(spawnInMinute > 0 && time - lastSpawn > 60 / spawnInMinute)
		{
			lastSpawn = time;
	
			//Calculate evil transformation
			Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
			location.Normalize();
			location *= spawnDistance;
			
			//Instantiate Evil
			GameObject evil = Instantiate(enemy, location, Quaternion.identity) as GameObject;

			float newValue = spawnInMinute + spawnCountIncrease;
			if(newValue > 0 && newValue < spawnMaxInMinute)
			{
				spawnInMinute = newValue;
			}
		}
		
		if(time > spawnDisableTime)
		{
			levelManager.UpdateLevel(level);
			enabled = false;
		}
	}
	
	public LevelManager levelManager;
	public GameObject enemy;
	public float spawnDistance;
	public float spawnMaxInMinute;
	public float spawnInMinute;
	public float spawnCountIncrease;
	public float spawnDisableTime;
	public int level;
	
	float time;
	float lastSpawn;
}
