using UnityEngine;

public class FixedRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FixAngle();
	}
	
	// Update is called once per frame
	void Update () {
		FixAngle();
	}
	
	void FixAngle()
	{
		Vector3 pos = transform.position;
		pos.Normalize();
		// Rotates the object so its up axis points away from the origin; the -90 converts from the
		// x axis.
		transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, Mathf.Atan2(pos.y, pos.x) * 180 / Mathf.PI - 90));		
	}
}
