/*
 * After SetScale, localScale is eased toward the target for animationTime seconds, reaching it
 * exactly once the lerp fraction reaches one.
 */
using UnityEngine;

public class WinScale : MonoBehaviour {

	Vector3 finalScale;
	public float animationTime;
	float timePassed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (timePassed < animationTime) {
			UpdateScale();
		}
	}

	public void SetScale(Vector3 sc)
	{
		finalScale = sc;
		timePassed = 0;
	}

	void UpdateScale()
	{
		timePassed += Time.deltaTime;

		// Lerping from the current scale, not the starting one, makes the motion slow as it nears
		// the target.
		Vector3 scale = Vector3.Lerp(transform.localScale, finalScale, timePassed / animationTime);
		transform.localScale = scale;
	}
}
