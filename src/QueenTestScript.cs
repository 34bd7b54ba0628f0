using UnityEngine;

public class QueenTestScript : MonoBehaviour {
	public GameObject child;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
				// Children appear at random within a 2 by 2 square at the world origin, not around
				// this object.
				GameObject childGO = Instantiate (child, new Vector3 (Random.value * 2, Random.value * 2, 0), Quaternion.identity) as GameObject;
				// The child prefab must carry BlankChild, or this throws.
				childGO.GetComponent<BlankChild> ().queen = gameObject;
		}
	}
}
