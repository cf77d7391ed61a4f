// Stand-in for Unity's built-in components (Camera, SpriteRenderer, audio, 2D physics queries):
// written from how the game's scripts use them. There is no physics engine or renderer: the host
// moves the bodies and delivers the collisions; sounds are printed.
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class AudioClip : Object { }

	/// <summary>Prints each sound that it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1, spatialBlend;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("music " + clip.name + " at volume " + volume);
		}
		public void Stop()
		{
			isPlaying = false;
			Debug.Log("music stops");
		}
		public void PlayOneShot(AudioClip sound) { Debug.Log("sound " + sound.name); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	/// <summary>A 2D collider as a box of its size around its object's position.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size;
	}

	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		/// <summary>The last force that it was given.</summary>
		public Vector2 force;
		public void AddForce(Vector2 f) { force = f; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).FirstOrDefault(c => c.enabled
				&& System.Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && System.Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
		}
	}
}
