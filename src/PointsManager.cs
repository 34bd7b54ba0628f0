using UnityEngine;

public class PointsManager : MonoBehaviour {
	public GameObject pointsPool;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}	

	public int GetPoints()
	{
		Points pool = pointsPool.GetComponent<Points>();
		// With no Points on the pool object, reads return 0 and writes are ignored.
		return pool != null ? pool.points : 0;
	}

	public void SetPoints(int p)
	{
		Points pool = pointsPool.GetComponent<Points>();
		if(pool != null)
		{
			pool.SetPoints(p);
		}
	}	
}
