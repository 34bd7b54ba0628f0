/*
 * Makes an object selectable by mouse: a left click within the CircleCollider2D radius of its
 * position asks the shared Selector to select it.
 */
using UnityEngine;

public class Select : MonoBehaviour {	
	public Selector selector;
	public Sprite gui;	

	CircleCollider2D circleCollider2D;

	// Use this for initialization
	void Start () {
		circleCollider2D = GetComponent<CircleCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pos.z = 0;			
			float distance = Vector3.Distance(transform.position, pos);
			if(distance <= circleCollider2D.radius)
			{
				makeSelection();
			}
		}
	}
	
	public void makeSelection()
	{
		selector.Select(gameObject);
	}
}
