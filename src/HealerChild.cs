/*
 * Moves a healer in a circle around the origin and lets the player upgrade or refund it while it
 * is selected. Start sets the DistanceJoint2D length to rotationRadius, and FixedUpdate sets a
 * velocity perpendicular to the position vector. Key 1 pays upgradeHealerCost to replace the
 * healer with upgradeHealer at spawnDistance from the origin. Key 2 refunds returnPoints and
 * destroys it.
 */
using UnityEngine;

public class HealerChild : MonoBehaviour {
	public float rotationRadius;
	public float rotationVelocity;
	public GameObject upgradeHealer;
	public int upgradeHealerCost;
	public float spawnDistance;
	
	Select select;
	PointsManager pointsManager;
	DistanceJoint2D distanceJoint2D;
	
	// Use this for initialization
	void Start () {
		pointsManager = GetComponent<PointsManager>();
		select = GetComponent<Select>();
		distanceJoint2D = GetComponent<DistanceJoint2D>();
		distanceJoint2D.distance = rotationRadius;
	}
	
	// Update is called once per frame
	void Update () {
		// Without an upgradeHealer prefab neither key is handled, so the refund is also
		// unavailable.
		if(	select.selector.selected == gameObject && upgradeHealer != null)
		{
			if(Input.GetKeyDown("1"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= upgradeHealerCost)
				{
					pointsManager.SetPoints(currentPoints - upgradeHealerCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= spawnDistance;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(upgradeHealer, location, Quaternion.identity) as GameObject;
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
	}
	
	void FixedUpdate()
	{
		// (-y, x) is the position turned 90 degrees counterclockwise; for example, at (2, 0) the
		// velocity points along +y, tangent to the circle.
		Vector2 vec = new Vector2(-transform.position.y, transform.position.x);
		rigidbody2D.velocity = vec.normalized * rotationVelocity;
	}
}
