/*
 * Draws a health bar with the immediate-mode GUI. Its filled width is the Character's health
 * divided by totalHealth, recomputed in Update.
 */
using UnityEngine;
 
public class HealthBarScript : MonoBehaviour
{
	Vector2 position = new Vector2(10,50);
	Vector2 size = new Vector2(250,50);
	public GUIStyle progressEmpty;
	public GUIStyle progressFull;
	public float barDisplay;
	public Texture2D emptyTex;
	public Texture2D fullTex;
 
    void OnGUI()
    {
        //draw the background:
		GUI.BeginGroup(new Rect(position.x, position.y, size.x, size.y), emptyTex, progressEmpty) ;
			GUI.Box(new Rect(position.x, position.y, size.x, size.y), fullTex, progressFull);
			
			//draw the filled-in part:
			GUI.BeginGroup(new Rect(0,0,size.x * barDisplay,size.y));
				GUI.Box(new Rect(0,0,size.x, size.y), fullTex, progressFull);
			GUI.EndGroup();
		GUI.EndGroup();
    }
	
	void Update()
	{
		barDisplay = (float)GetComponent<Character>().health / GetComponent<Character>().totalHealth;
    }
}
