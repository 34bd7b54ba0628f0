/*
 * Every supremeVerdictPeriod seconds (90 by default) a copy of the swiper prefab is spawned and
 * given the level manager. Two seconds after each spawn, every object tagged "Swiper" is
 * destroyed. Update checks both deadlines each frame.
 */
using UnityEngine;

public class SupremeVerdict : MonoBehaviour {
	
	public float supremeVerdictTime;
	public float supremeVerdictPeriod = 90f;
	public float supremeVerdictAbsolutePurge;
	
	public GameObject swiper;
	public LevelManager levelManager;

	// Use this for initialization
	void Start () {
		GenerateNextSupremeVerdictTime();
		supremeVerdictAbsolutePurge = supremeVerdictTime + 2f;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(supremeVerdictTime - Time.time);
		if(Time.time >= supremeVerdictTime) {
			OnSupremeVerdict();
			// The next deadline is counted from the current frame, so a late frame shifts all
			// later verdicts rather than catching up.
			GenerateNextSupremeVerdictTime();
		}
		if(Time.time >= supremeVerdictAbsolutePurge) {
			foreach(GameObject go in GameObject.FindGameObjectsWithTag("Swiper")) {
				Destroy(go);
			}
			// This uses the already-advanced verdict time: spawn at 90s, purge at 92s, spawn at
			// 180s, purge at 182s.
			supremeVerdictAbsolutePurge = supremeVerdictTime + 2f;
		}
	}
	
	public void GenerateNextSupremeVerdictTime() {
		supremeVerdictTime = Time.time + supremeVerdictPeriod;
	}
	
	public void OnSupremeVerdict() {
		GameObject sweeper = Instantiate(swiper) as GameObject;
		sweeper.GetComponent<CameraTestScript>().levelManager = levelManager;
	}
}
