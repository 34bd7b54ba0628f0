/*
 * Tracks the current level and ends the game by loading the Over or Win scene. UpdateLevel shows
 * only the new level's border, scales the win field and starts a timer. The timer runs only while
 * enemies of the current level remain, and Over loads once it passes timeToGameOver. Over also
 * loads when points drop below minPoints with no Friendly object left, and Win loads at level 3.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public int level;
	public int minPoints;
	public GameObject[] borders = new GameObject[3];
	public float[] scales = new float[3];
	public GameObject winField;
	public float timeToGameOver;
	
	float time;
	bool timeOut;
	
	PointsManager pointsManager;
	
	// Use this for initialization
	void Start () {
		pointsManager = GetComponent<PointsManager>();
		UpdateLevel(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(timeOut)
		{
			int enemiesLeft = 0;
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Enemy");
			foreach(GameObject obj in objs) {
			    Character character = obj.GetComponent<Character>();
				if(character.level == level)
				{
					enemiesLeft++;
				}
			}
			
			// Once every enemy of this level is gone, timeOut clears, which stops both the timer
			// and the timeout check below.
			if(enemiesLeft == 0)
			{
				timeOut = false;
			}
			else
			{
				time += Time.deltaTime;
			}
		}
		
		if(timeOut && time > timeToGameOver)
		{
			Application.LoadLevel("Over");
		}

		int friendlies = GameObject.FindGameObjectsWithTag("Friendly").Length;
	    if(pointsManager.GetPoints() < minPoints && friendlies == 0)
		{
			Application.LoadLevel("Over");		
		}
		
		if(level == 3)
		{			
			Application.LoadLevel("Win");
		}
	}
	
	public void UpdateLevel(int level)
	{
		this.level = level;
		time = 0;
		timeOut = true;
		
		// Level 3 skips the border and scale update, since the three-entry arrays hold indexes 0
		// to 2 only.
		if(level < 3)
		{
			for(int i = 0; i < borders.Length; i++)
			{
				if(i == level)
				{
					borders[i].GetComponent<SpriteRenderer>().enabled = true;
				}
				else
				{
					borders[i].GetComponent<SpriteRenderer>().enabled = false;
				}
			}
			
			winField.GetComponent<WinScale>().SetScale(new Vector3(scales[level], scales[level], 1.0f));
		}
	}
	
}
