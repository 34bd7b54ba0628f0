using UnityEngine;

public class Wave : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SetCountdown();
	}
	
	// Update is called once per frame
	void Update () {
		SetCountdown();
	}
	
	public void SetCountdown() {
		// The cast truncates toward zero, so 4.9s left shows as 4s and the last second reads 0s.
		guiText.text = "Wave in: " + (int)(GetComponent<SupremeVerdict>().supremeVerdictTime - Time.time) + "s";
	}
}
