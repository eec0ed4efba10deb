// Stand-in for the Unity engine: physics, camera, state-holding parts, UI and Unity Ads.
// Nothing is drawn or played; the parts keep the state the game's scripts set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RigidbodyConstraints2D { None, FreezePositionX }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;
		Vector2 force;

		public Vector2 position {
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void AddForce(Vector2 f) {
			force += f;
		}

		/// <summary>
		/// Only gravity and added forces move the body, with no collisions, unlike Unity's 2D
		/// physics, where colliders stop bodies.
		/// </summary>
		internal void Step(float dt) {
			if(!isKinematic) {
				velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
				position += velocity * dt;
			}
			force = Vector2.zero;
		}
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		// The first collider in the mask whose box holds the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			// Direction and distance are ignored, unlike Unity, which casts along them.
			foreach(Collider2D c in Host.Live().OfType<Collider2D>()) {
				Vector3 d = (Vector3)origin - c.transform.position;
				if((layerMask & 1 << c.gameObject.layer) != 0 && Mathf.Abs(d.x) <= c.size.x / 2 && Mathf.Abs(d.y) <= c.size.y / 2)
					return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	// A fixed screen of 800 x 480 pixels, 80 pixels a unit, centred on the camera.
	public class Camera : Component {
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return transform.position + new Vector3((p.x - 400) / 80, (p.y - 240) / 80, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), direction = new Vector3(0, 0, 1) };
		}
	}

	public class Animator : Component {
		public float speed = 1;
		Dictionary<string, float> values = new Dictionary<string, float>();

		public void SetBool(string name, bool value) { values[name] = value ? 1 : 0; }
		public bool GetBool(string name) { return GetFloat(name) != 0; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return values.GetValueOrDefault(name); }
	}

	public class Renderer : Component {}

	public class Material {
		Dictionary<string, float> values = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return values.GetValueOrDefault(name); }
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1, 1, 1);
		public int sortingOrder;
		public Material material = new Material();
	}

	public class ParticleSystem : Component {
		public float emissionRate;
		public bool isPlaying;

		public void Play(bool withChildren = true) { isPlaying = true; }
		public void Stop(bool withChildren = true) { isPlaying = false; }
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
	}

	public class Canvas : Component {
		public Camera worldCamera;
	}

	public class TextAsset : Object {
		public string text;
		public byte[] bytes;
	}

	// The game ships no resources.
	public static class Resources {
		public static Object Load(string path) { return null; }
	}

	public static class GUI {
		/// <summary>
		/// Draws nothing, unlike Unity's immediate-mode label.
		/// </summary>
		public static void Label(Rect position, string text) {}
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Color color = new Color(1, 1, 1);
	}
}

namespace UnityEngine.Advertisements {
	// Unity Ads: no ad service here; an ad that is shown is only logged.
	public static class Advertisement {
		static string gameId;

		/// <summary>
		/// Always false; in Unity it reports whether an ad is on screen.
		/// </summary>
		public static bool isShowing { get { return false; } }
		public static void Initialize(string id, bool testMode) { gameId = id; }
		public static bool IsReady() { return gameId != null; }
		public static void Show(string placement) { Debug.Log("Ad shown: " + gameId); }
	}
}
