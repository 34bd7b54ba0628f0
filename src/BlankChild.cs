/*
 * Turns a selected child unit into another unit type or refunds it, and pulls it toward its queen
 * on every physics step. While this object is the Selector's current selection, keys 1 to 3 pay a
 * cost from the shared points pool, spawn the matching prefab, pass on the Selector and pool, and
 * destroy this object. Key 4 adds the Character's returnPoints to the pool and destroys it.
 */
using UnityEngine;

public class BlankChild : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		pointsManager = GetComponent<PointsManager>();
		select = GetComponent<Select>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only the selected child reads keys, so with several children alive a key press affects
		// just one of them.
		if(select.selector.selected == gameObject)
		{
			if(Input.GetKeyDown("1"))
			{
				int currentPoints = pointsManager.GetPoints();
				// With fewer points than the cost, the key press does nothing; for example, 4
				// points against a cost of 5 leaves everything unchanged.
				if(currentPoints >= soldierSingleCost)
				{
					pointsManager.SetPoints(currentPoints - soldierSingleCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					// Normalizing turns the random offset into a direction, so scaling by 2.25
					// places the spawn on a circle of that radius around the world origin; a zero
					// offset stays zero and spawns at the origin.
					location.Normalize();
					location *= 2.25f;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(soldierSingle, location, Quaternion.identity) as GameObject;
					// The new unit's Select and PointsManager read these references, so without
					// them it could not be selected or spend points.
					soldier.GetComponent<Select>().selector = select.selector;
					soldier.GetComponent<PointsManager>().pointsPool = pointsManager.pointsPool;
					Destroy(gameObject);
				}
			}
			else if(Input.GetKeyDown("2"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= soldierMultiCost)
				{
					pointsManager.SetPoints(currentPoints - soldierMultiCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= 2.25f;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(soldierMulti, location, Quaternion.identity) as GameObject;
					soldier.GetComponent<Select>().selector = select.selector;
					soldier.GetComponent<PointsManager>().pointsPool = pointsManager.pointsPool;
					Destroy(gameObject);
				}
			}
			else if(Input.GetKeyDown("3"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= healerCost)
				{
					pointsManager.SetPoints(currentPoints - healerCost);

					//Calculate soldier transformation
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= 2.25f;
					
					//Instantiate soldier
					GameObject soldier = Instantiate(healer, location, Quaternion.identity) as GameObject;
					soldier.GetComponent<Select>().selector = select.selector;
					soldier.GetComponent<PointsManager>().pointsPool = pointsManager.pointsPool;
					Destroy(gameObject);
				}
			}
			else if(Input.GetKeyDown("4"))
			{
				Character character = GetComponent<Character>();
				pointsManager.SetPoints(pointsManager.GetPoints() + character.returnPoints);
				Destroy(gameObject);
			}
		}
	}

	void FixedUpdate()
	{
		// The force is always unit length toward the queen, so the pull does not grow with
		// distance.
		rigidbody2D.AddForce((queen.transform.position - transform.position).normalized);
	}
	
	public GameObject queen;
	public GameObject soldierSingle;
	public int soldierSingleCost;
	public GameObject soldierMulti;
	public int soldierMultiCost;
	public GameObject healer;
	public int healerCost;
	Select select;
	PointsManager pointsManager;
}
