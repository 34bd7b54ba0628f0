/*
 * Grows the queen by buying mutation points and splits those points into new children. Key 1
 * trades mutationCost pool points for one mutation point, up to maxMutationPoints. Key 2 spawns
 * one child per splitCost points, 1.2 units from the origin, links each child to this queen,
 * Selector and pool, and keeps the remainder. Each change sets a target scale that Update eases
 * toward over animationTime.
 */
using UnityEngine;

public class QueenScript : MonoBehaviour {	
	public int maxMutationPoints = 6;
	public int mutationCost = 10;
	public int mutationPoints;
	public int splitCost = 2;
	public float startScale = 0.5f;
	public float animationTime = 1.0f;
	public GameObject child;
	
	PointsManager pointsManager;
	Vector3 currentScale;
	Vector3 finalScale;
	float timePassed;
	Select select;

	// Use this for initialization
	void Start () {
		GetComponent<Select>().makeSelection();
		pointsManager = GetComponent<PointsManager>();
		currentScale = new Vector3(startScale, startScale, 1.0f);
		finalScale = new Vector3(startScale, startScale, 1.0f);
		timePassed = animationTime;
		transform.localScale = new Vector3(startScale, startScale, 1.0f);
		select = GetComponent<Select>();
	}
	
	// Update is called once per frame
	void Update () {
		if(	select.selector.selected == gameObject)
		{
			if(Input.GetKeyDown("1"))
			{
				int currentPoints = pointsManager.GetPoints();
				if(currentPoints >= mutationCost && mutationPoints < maxMutationPoints)
				{
					pointsManager.SetPoints(currentPoints - mutationCost);
					mutationPoints++;
					
					SetScale();
				}
			}
			
			if(Input.GetKeyDown("2") && mutationPoints >= splitCost)
			{
				int created = mutationPoints / splitCost;
				for(int i = 0; i < created; i++)
				{
					//Calculate location
					Vector3 location = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0.0f);
					location.Normalize();
					location *= 1.2f;
					
					//Instantiate child
					GameObject childObject = Instantiate(child, location, Quaternion.identity) as GameObject;
					childObject.GetComponent<BlankChild>().queen = gameObject;
					childObject.GetComponent<Select>().selector = select.selector;
					childObject.GetComponent<PointsManager>().pointsPool = pointsManager.pointsPool;
				}
				
				// The remainder carries over; for example, 5 points with splitCost 2 create two
				// children and leave 1.
				mutationPoints %= splitCost;
				SetScale();
			}
		}
		
		if(timePassed < animationTime)
		{		
			UpdateScale();
		}
	}
	
	void SetScale()
	{
		float scale = startScale;
		if(mutationPoints != 0)
		{
			// Scale rises linearly from startScale to 1 at maxMutationPoints; for example, a start
			// of 0.5 with 3 of 6 points gives 0.75.
			scale += (1 - startScale) * ((float)mutationPoints / maxMutationPoints);
		}
		finalScale = new Vector3(scale, scale, 1.0f);
		timePassed = 0.0f;
	}
	
	void UpdateScale()
	{
		timePassed += Time.deltaTime;
		// Lerping from the current value with a growing fraction eases the scale, which reaches
		// the target once timePassed reaches animationTime.
		currentScale = Vector3.Lerp(currentScale, finalScale, timePassed / animationTime);
		transform.localScale = currentScale;
	}
}
