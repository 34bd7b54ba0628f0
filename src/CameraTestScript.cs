/*
 * Sets up a narrow camera strip that sweeps sideways and destroys units whose level is above the
 * current one as they leave its trigger. Start narrows the viewport to `width`, moves the camera
 * to the world point of its pixel-rect corner, and gives it a rightward velocity. Update shifts
 * the pixel rect each frame and destroys this object once its position falls outside 1.5 times the
 * starting x on either side.
 */
using UnityEngine;

public class CameraTestScript : MonoBehaviour {

	public float width = 0.1f;
	public float multiplierVelocity = 2.0f;
	public LevelManager levelManager;
	
    void Start() {
		camera.orthographicSize = Camera.main.orthographicSize + 0.1f;
		moveX = 1.0f - 2.0f * width;
		
		Rect rect = camera.rect;
		rect.width = width;
		camera.rect = rect;
		
		beginning = camera.ScreenToWorldPoint(new Vector3(camera.pixelRect.x, camera.pixelRect.y, 0));
		beginning.y = camera.transform.position.y;
		camera.transform.position = beginning;
		camera.rigidbody2D.velocity = Vector2.right * multiplierVelocity;
    }
	
	void Update()
	{
		Vector3 cameraPos = camera.transform.position;
		if(cameraPos.x >= beginning.x * 1.5f)
		{
			if(transform.position.x <= Mathf.Abs(beginning.x) * 1.5f)
			{
				Rect rect = camera.pixelRect;
				// The step is scaled by deltaTime*60, so at 60 fps the factor is 1.
				rect.x += moveX * multiplierVelocity * (Time.deltaTime * 60.0f);
				camera.pixelRect = rect;
			}
			else
			{
				Destroy(gameObject);
			}				
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		GameObject other = collider.gameObject;
		if(other != null)
		{
			if(other.CompareTag("Enemy") || other.CompareTag("Friendly"))
			{
				Character character = other.GetComponent<Character>();
				// Only Characters above the LevelManager's current level are removed; those at or
				// below it pass out of the trigger untouched.
				if(character.level > levelManager.level)
				{
					Destroy(other);
				}
			}
		}
	}
			
	Vector3 beginning;
	float moveX;
}
