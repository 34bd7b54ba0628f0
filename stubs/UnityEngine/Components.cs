// Stand-in for the Unity engine: the built-in components the scripts use. Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Stand-in's own: the screen has a fixed size in pixels.
		const float screenWidth = 800;
		const float screenHeight = 600;

		public float orthographicSize = 5;
		public Rect pixelRect = new Rect(0, 0, screenWidth, screenHeight);

		public Rect rect
		{
			get { return new Rect(pixelRect.x / screenWidth, pixelRect.y / screenHeight, pixelRect.width / screenWidth, pixelRect.height / screenHeight); }
			set { pixelRect = new Rect(value.x * screenWidth, value.y * screenHeight, value.width * screenWidth, value.height * screenHeight); }
		}

		// The camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
				return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
			}
		}

		// Orthographic: the view is 2 * orthographicSize world units high, centred on the camera.
		float unitsPerPixel { get { return 2 * orthographicSize / pixelRect.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (p.x - pixelRect.x - pixelRect.width / 2) * unitsPerPixel,
				centre.y + (p.y - pixelRect.y - pixelRect.height / 2) * unitsPerPixel, p.z);
		}

		// Stand-in's own: the host turns a world point into the screen point of a click.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 centre = transform.position;
			return new Vector3(pixelRect.x + pixelRect.width / 2 + (p.x - centre.x) / unitsPerPixel,
				pixelRect.y + pixelRect.height / 2 + (p.y - centre.y) / unitsPerPixel, p.z);
		}
	}

	// Colliders are triggers: circles by centre distance, boxes as axis-aligned boxes of the object's scale.
	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// Mass 1: the force changes velocity over one step.
		public void AddForce(Vector2 force)
		{
			velocity = (Vector3)velocity + (Vector3)force * Time.deltaTime;
		}
	}

	// Keeps its body at distance from the world origin.
	public class DistanceJoint2D : Behaviour
	{
		public float distance = 1;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class GUIStyle
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	// A renderer is not rebuilt: GUI calls draw nothing.
	public static class GUI
	{
		public static void BeginGroup(Rect position) { }
		public static void BeginGroup(Rect position, Texture2D image, GUIStyle style) { }
		public static void Box(Rect position, Texture2D image, GUIStyle style) { }
		public static void EndGroup() { }
	}
}
