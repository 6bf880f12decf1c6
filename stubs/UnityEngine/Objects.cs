// Stand-in for the game engine (UnityEngine): objects, components, the scene's raycasts and the
// plain rigidbody, audio and texture parts the scripts use. No renderer and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// False for null and for destroyed objects.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, Time.time + t); }

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public enum PrimitiveType { Sphere }

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<Renderer>();
			go.AddComponent<SphereCollider>();
			return go;
		}

		public static GameObject Find(string name) { return Engine.live.Find(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.live.Find(g => g.tag == tag); }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// A live copy with copies of every component and their fields.
		/// </summary>
		internal GameObject Clone() {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.components.Clear();
			foreach (Component c in components) {
				Component cc = (Component)c.Copy();
				cc.gameObject = copy;
				cc.Copied();
				copy.components.Add(cc);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual void Copied() { }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Engine.StartRoutine(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		/// <summary>
		/// The live camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				GameObject go = Engine.live.Find(g => g.tag == "MainCamera" && g.camera);
				return go ? go.camera : null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return Screen.width / (float)Screen.height; } }

		/// <summary>
		/// Pixels with the origin at the bottom left.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
			Vector3 local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>
		/// Pixels with the origin at the bottom left; z is the depth in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx = local.x / (local.z * TanHalf * Aspect), ny = local.y / (local.z * TanHalf);
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
		// Each object has its own material, as the engine gives each renderer its own instance.
		internal override void Copied() { material = (Material)material.Copy(); }
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
	}

	public class PhysicMaterial : Object {
		public float bounciness;
	}

	public abstract class Collider : Component {
		public PhysicMaterial material = new PhysicMaterial();
		internal override void Copied() { material = (PhysicMaterial)material.Copy(); }

		/// <summary>
		/// Distance along the ray to the surface; no hit when the ray starts inside.
		/// </summary>
		internal abstract bool Intersect(Ray ray, out float distance);
		internal abstract float Volume { get; }
	}

	/// <summary>
	/// The unit cube scaled by localScale and turned by rotation.
	/// </summary>
	public class BoxCollider : Collider {
		internal override float Volume {
			get { Vector3 s = transform.localScale; return Math.Abs(s.x * s.y * s.z); }
		}

		internal override bool Intersect(Ray ray, out float distance) {
			distance = 0;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 s = transform.localScale;
			Vector3 o = inv * (ray.origin - transform.position), d = inv * ray.direction;
			float[] oa = { o.x / s.x, o.y / s.y, o.z / s.z }, da = { d.x / s.x, d.y / s.y, d.z / s.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (float.IsNaN(oa[i]) || float.IsInfinity(oa[i]))
					return false;
				if (Math.Abs(da[i]) < 1e-9f) {
					if (oa[i] < -0.5f || oa[i] > 0.5f)
						return false;
					continue;
				}
				float t1 = (-0.5f - oa[i]) / da[i], t2 = (0.5f - oa[i]) / da[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0)
				return false;
			distance = near;
			return true;
		}
	}

	/// <summary>
	/// Radius 0.5 times the largest scale.
	/// </summary>
	public class SphereCollider : Collider {
		float Radius {
			get {
				Vector3 s = transform.localScale;
				return 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override float Volume { get { return (float)(4 * Math.PI / 3 * Math.Pow(Radius, 3)); } }

		internal override bool Intersect(Ray ray, out float distance) {
			distance = 0;
			Vector3 oc = ray.origin - transform.position;
			float b = Vector3.Dot(oc, ray.direction), c = Vector3.Dot(oc, oc) - Radius * Radius;
			float disc = b * b - c;
			if (c < 0 || disc < 0 || b > 0)
				return false;
			distance = -b - (float)Math.Sqrt(disc);
			return true;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		/// <summary>
		/// The force acts for one fixed step of 0.02 s.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * 0.02f; }

		public void SetDensity(float density) {
			Collider c = gameObject.collider;
			if (c)
				mass = density * c.Volume;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (GameObject go in Engine.live) {
				Collider c = go.collider;
				float d;
				if (c && c.Intersect(ray, out d) && d <= best) {
					best = d;
					found = true;
					hitInfo.collider = c;
				}
			}
			if (found) {
				hitInfo.distance = best;
				hitInfo.point = ray.origin + ray.direction * best;
			}
			return found;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}
	}

	public class Collision {
		public Vector3 relativeVelocity;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1;
		public bool loop, playOnAwake = true;
		float playingUntil = float.NegativeInfinity;

		/// <summary>
		/// Playing for the clip's length after Play.
		/// </summary>
		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play() {
			if (clip == null)
				return;
			Console.WriteLine("sound: " + clip.name);
			playingUntil = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip oneShot) {
			if (oneShot != null)
				Console.WriteLine("sound: " + oneShot.name);
		}

		public void Stop() { playingUntil = float.NegativeInfinity; }
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public byte[] EncodeToPNG() { return Png.Blank(width, height); }
	}

	public class Font : Object { }
}
