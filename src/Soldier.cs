using UnityEngine;

/// <summary>
/// Base type only; it has no behaviour of its own.
/// </summary>
public abstract class Soldier : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
