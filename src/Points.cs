using UnityEngine;

public class Points : MonoBehaviour {
	public int maxPoints;
	public int points;
	
	// Use this for initialization
	void Start () {
		SetPoints(points);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetPoints(int p)
	{
		// Values above maxPoints are clamped; negative values pass through unchanged.
		if(p > maxPoints)
		{
			p = maxPoints;
		}
		points = p;
		// Requires a GUIText on the same object to show the total.
		guiText.text = "Points: " + points.ToString() + "/" + maxPoints.ToString();
	}
}
