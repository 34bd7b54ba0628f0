/*
 * Moves a soldier toward the nearest enemy of its own level every frame, with upgrade and refund
 * keys while it is selected. Key 1 pays upgradeSoldierSTCost to replace the soldier with
 * upgradeSoldierST at spawnDistance from the origin. Key 2 refunds returnPoints and destroys it.
 * Update then rescans every Enemy-tagged object, keeps the closest one of the same level and steps
 * toward it.
 */
using UnityEngine;

public class STSoldier : MonoBehaviour {
	public float speed;
	public GameObject upgradeSoldierST;
	public int upgradeSoldierSTCost;
	public float spawnDistance;

	GameObject chase;
	Select select;
	PointsManager pointsManager;
	
	// Use this for initialization
	void Start () {
		pointsManager = GetComponent<PointsManager>();
		select = GetComponent<Select>();
	}
	
	// Update is called once per frame
	void Update () {
		if(	select.selector.selected == gameObject && upgradeSoldierST != null)
		{
			if(Input.GetKeyDown("1"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= upgradeSoldierSTCost)
				{
					pointsManager.SetPoints(currentPoints - upgradeSoldierSTCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= spawnDistance;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(upgradeSoldierST, location, Quaternion.identity) as GameObject;
					soldier.GetComponent<Select>().selector = select.selector;
					soldier.GetComponent<PointsManager>().pointsPool = pointsManager.pointsPool;
					Destroy(gameObject);
				}
			}
			else if(Input.GetKeyDown("2"))
			{
				Character character = GetComponent<Character>();
				pointsManager.SetPoints(pointsManager.GetPoints() + character.returnPoints);
				Destroy(gameObject);
			}
		}
		
		GameObject[] evils = GameObject.FindGameObjectsWithTag("Enemy");
		if(evils.Length > 0)
		{
			// Clearing the target before the scan means the soldier stays put when enemies exist
			// but none share its level.
			chase = null;
			float distance = float.MaxValue;
			foreach(GameObject evil in evils)
			{
				if(evil != null)
				{
					if(evil.GetComponent<Character>().level == GetComponent<Character>().level &&
					   distance > Vector3.Distance(transform.position, evil.transform.position))
					{
						distance = Vector3.Distance(transform.position, evil.transform.position);
						chase = evil;
					}
				}
			}
		}
		
		float chaseMove = speed * Time.deltaTime;
		if(chase != null)
		{
			// The fraction is speed*deltaTime over the distance, so the soldier covers about that
			// many units per frame, and Lerp's clamping stops it on the target when it is closer
			// than one step.
			transform.position = Vector3.Lerp(transform.position, chase.transform.position, chaseMove / Vector3.Distance(transform.position, chase.transform.position));
		}
	}
}
