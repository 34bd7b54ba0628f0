using UnityEngine;

public class Button : MonoBehaviour {
	public string scene;

	// Use this for initialization
	void Start () {
		button = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pos.z = 0;
			// OverlapPoint returns a single collider at the click, so an overlapping collider on
			// top can hide this button.
			if(button == Physics2D.OverlapPoint(pos))
			{
				Application.LoadLevel(scene);
			}
		}
	}
	
	BoxCollider2D button;
}
