/*
 * Tracks the one selected object, tints its sprite, restores the previous selection's color, and
 * shows the selected object's gui sprite on this object's own SpriteRenderer.
 */
using UnityEngine;

public class Selector : MonoBehaviour {
	public Color tint;
	public GameObject selected;
	
	Color original;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Select(GameObject gameObject)
	{
		// Deselection runs first because `original` holds a single color; reversing the two calls
		// would overwrite the previous object's saved color before it is restored.
		OnDeselected(selected);
		OnSelected(gameObject);
		selected = gameObject;
		
		Select select = gameObject.GetComponent<Select>();
		if(select != null)
		{
			this.GetComponent<SpriteRenderer>().sprite = select.gui;
		}
	}
	
	public void OnSelected(GameObject gameObject)
	{
		if(gameObject != null)
		{
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			if(spriteRenderer != null)
			{
				original = spriteRenderer.color;
				spriteRenderer.color = tint;
			}
		}
	}
	
	public void OnDeselected(GameObject gameObject)
	{
		if(gameObject != null)
		{
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			if(spriteRenderer != null)
			{
				spriteRenderer.color = original;
			}
		}		
	}
}
