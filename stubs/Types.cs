// Stand-in for Unity's maths, physics, sound, animation, rendering, navigation and UI types (UnityEngine,
// UnityEngine.UI, UnityEngine.AI): plain versions of the members the game's scripts call. Nothing is drawn,
// heard or simulated; a navigation agent walks straight to its destination.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)System.Math.Sqrt(sqrMagnitude);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			var h = degrees * System.Math.PI / 360.0;
			var s = (float)System.Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(h));
		}

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);

		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.sqrMagnitude == 0f) return identity;
			var flat = System.Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			const double deg = 180.0 / System.Math.PI;
			return Euler((float)(-System.Math.Atan2(forward.y, flat) * deg), (float)(System.Math.Atan2(forward.x, forward.z) * deg), 0f);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, z, w);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)System.Math.Floor(f);
		public static int RoundToInt(float f) => (int)System.Math.Round(f);
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with a fixed value, so every run draws the same sequence, whereas Unity seeds its
		/// generator differently at each start.
		/// </summary>
		internal static System.Random seed = new System.Random(1);
		public static int Range(int min, int max) => seed.Next(min, max);
		public static float Range(float min, float max) => min + (float)seed.NextDouble() * (max - min);
	}

	public struct Color
	{
		string name;
		public static Color red => new Color { name = "red" };
		public static Color green => new Color { name = "green" };
		public static Color yellow => new Color { name = "yellow" };
		public static Color cyan => new Color { name = "cyan" };
		public override string ToString() => name ?? "clear";
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
		public override string ToString() => value.ToString();
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public static Camera main => GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();
		/// <summary>
		/// Ignores the viewport point: the ray always starts at the camera and points along its
		/// forward axis, unlike Unity, which casts through the given point of the view.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position) => new Ray { origin = transform.position, direction = transform.forward };
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// No colliders are simulated: a ray reports no hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			return false;
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
		public float radius, height;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collision(Collider collider) => this.collider = collider;
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		/// <summary>
		/// Adds the raw force straight to velocity, unlike Unity, whose default force mode divides
		/// by mass and scales by the physics time step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		/// <summary>
		/// The delay is ignored and the source counts as playing at once, unlike Unity, which
		/// starts playback after the given seconds.
		/// </summary>
		public void PlayDelayed(float delay) => isPlaying = true;
		public void Stop() => isPlaying = false;
		/// <summary>
		/// Empty body: nothing is played, unlike Unity, which plays the clip once at volume scaled
		/// by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => state == name;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state = "";
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void Play(string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing = "";
		public void Play(string animation) => playing = animation;
		/// <summary>
		/// An unknown name creates and stores a new state here, unlike Unity, which gives null for
		/// a clip the component lacks.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) => System.Console.WriteLine("gizmo sphere at " + center + " radius " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour { }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public bool isStopped;
		public Vector3 destination;
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			// Always reports success, unlike Unity, which returns false when the destination
			// request fails.
			return hasPath = true;
		}

		public void Stop() => isStopped = true;

		void Update()
		{
			if (hasPath && !isStopped) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
