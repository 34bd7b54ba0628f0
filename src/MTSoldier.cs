/*
 * Moves a soldier straight to a starting point on a wavy orbit and then along that orbit around
 * the origin, with upgrade and refund keys while it is selected. Start takes the polar angle of
 * the spawn position and computes the matching orbit point. FixedUpdate moves toward that point by
 * arriveVelocity per step until both coordinates match, then advances the angle by
 * rotationVelocity each step.
 */
using UnityEngine;

public class MTSoldier : Soldier {
	public int points = 3;
	public float rotationRadius;
	public float rotationVelocity = 0.006f;
	public float rotationBusiness = 21;
	public float rotationSquash = 3;
	public float arriveVelocity = 0.006f;
	public GameObject upgradeSoldierMT;
	public int upgradeSoldierMTCost;
	public float spawnDistance;
	
	bool initial = true;
	float angle;
	Select select;
	Vector3 beginningPoint;
	PointsManager pointsManager;
	
	void Start () {
		pointsManager = GetComponent<PointsManager>();
		select = GetComponent<Select>();
		
		//Calculate vector of start position
		Vector3 location = transform.position;
		float start = Mathf.Atan2(location.y, location.x);
		beginningPoint = GenerateRotationPosition(start);
		angle = start;
	}
	
	// Update is called once per frame
	void Update () {
		if(	select.selector.selected == gameObject && upgradeSoldierMT != null)
		{
			if(Input.GetKeyDown("1"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= upgradeSoldierMTCost)
				{
					pointsManager.SetPoints(currentPoints - upgradeSoldierMTCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= spawnDistance;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(upgradeSoldierMT, location, Quaternion.identity) as GameObject;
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
		if(initial)
		{
			transform.position = Vector3.MoveTowards(transform.position, beginningPoint, arriveVelocity);
			// Exact equality is reached because MoveTowards returns the target itself once it lies
			// within the step distance.
			if(transform.position.x == beginningPoint.x)
			{
				if(transform.position.y == beginningPoint.y)
				{
					initial = false;
				}
			}
		}
		else
		{
			// Orbiting starts at `angle` from Start, the same angle that produced beginningPoint,
			// so it continues from where the approach ended without a jump.
			transform.position = GenerateRotationPosition(angle);
			angle += rotationVelocity;
		}
	}
	
	Vector3 GenerateRotationPosition(float angle)
	{
		// The path is a circle of rotationRadius plus a small circle of radius 1/rotationSquash
		// that turns rotationBusiness times per lap; with the defaults 21 and 3, the path wobbles
		// by a third of a unit 21 times around.
		return new Vector3{
			x = rotationRadius * Mathf.Cos(angle) + Mathf.Sin(rotationBusiness * angle) / rotationSquash,
		    y = rotationRadius * Mathf.Sin(angle) + Mathf.Cos(rotationBusiness * angle) / rotationSquash,
		};
	}
}
