// Stand-in for the Unity engine (not the engine itself): the components and physics queries that
// the scripts call. No rendering and no physics solver: colliders are boxes for raycasts, bodies
// move by their velocities, contacts are reported by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class Camera : Component {
		// One pixel is one world unit at the camera's position.
		Vector3 Offset(Vector3 p) { return new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z); }
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = transform.position + transform.rotation * Offset(position), direction = transform.rotation * Vector3.forward };
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Offset(position); }
		public Vector3 WorldToScreenPoint(Vector3 position) {
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public sealed class Collider : Component {
		public bool enabled = true;
	}

	public sealed class Collision {
		public Collider collider;
	}

	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		// The nearest enabled collider of an active object within distance; a collider is a box at its
		// object's position sized by its world scale.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity) {
			hitInfo = default(RaycastHit);
			float best = distance;
			foreach (var c in Host.Active<Collider>().Where(c => c.enabled)) {
				Vector3 p = c.transform.position, s = c.transform.lossyScale, o = ray.origin, d = ray.direction;
				// Because near starts at 0, a ray whose origin is inside a box hits that box at
				// distance 0, unlike Unity, which does not report colliders that the ray starts
				// inside.
				float near = 0, far = best;
				if (Slab(o.x, d.x, p.x, s.x, ref near, ref far) && Slab(o.y, d.y, p.y, s.y, ref near, ref far)
					&& Slab(o.z, d.z, p.z, s.z, ref near, ref far) && near < best) {
					best = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider is not null;
		}

		static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far) {
			float lo = center - Math.Abs(size) / 2, hi = center + Math.Abs(size) / 2;
			if (Math.Abs(direction) < 1e-9f) return origin >= lo && origin <= hi;
			float t1 = (lo - origin) / direction, t2 = (hi - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public enum ForceMode { Impulse }

	// Mass 1 and no gravity; forces act over the fixed step, an impulse at once.
	public sealed class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force) {
			if (!isKinematic) velocity = velocity + force * Time.fixedDeltaTime;
		}
		public void AddRelativeTorque(float x, float y, float z) {
			if (!isKinematic) angularVelocity = angularVelocity + transform.rotation * new Vector3(x, y, z) * Time.fixedDeltaTime;
		}
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) {
			if (!isKinematic) velocity = velocity + transform.rotation * new Vector3(x, y, z);
		}

		internal void Step() {
			if (isKinematic) return;
			transform.position = transform.position + velocity * Time.fixedDeltaTime;
			float speed = angularVelocity.magnitude;
			if (speed > 0)
				transform.rotation = Quaternion.Axis(angularVelocity / speed, speed * Time.fixedDeltaTime * 180 / (float)Math.PI) * transform.rotation;
		}
	}

	public sealed class Renderer : Component {
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } }

		// Active, and its position inside some active camera's screen.
		public bool isVisible {
			get {
				// Only the object's centre point is tested, unlike Unity, which counts a renderer
				// as visible when any camera renders its bounds.
				return gameObject.activeInHierarchy && Host.Active<Camera>().Select(c => c.WorldToScreenPoint(transform.position))
					.Any(p => p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height);
			}
		}

		internal override void Copied() { materials = Array.ConvertAll(materials, m => m.Copy()); }
	}

	public sealed class Material {
		public Color color = new Color(1, 1, 1);
		// Read by the host to show a material.
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public Vector2 mainTextureOffset {
			get { offsets.TryGetValue("_MainTex", out var offset); return offset; }
			set { SetTextureOffset("_MainTex", value); }
		}
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		internal Material Copy() {
			return new Material { color = color, offsets = new Dictionary<string, Vector2>(offsets),
				scales = new Dictionary<string, Vector2>(scales), floats = new Dictionary<string, float>(floats) };
		}
	}

	public sealed class AnimationState {
		public string name;
		public float length, speed = 1;
	}

	// A clip plays until length / speed seconds of game time have passed.
	public sealed class Animation : Component, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();
		AnimationState playing;
		double started;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }
		/// <summary>
		/// Plays the first clip added and throws when none was added, unlike Unity, which plays the
		/// default clip and returns false when there is none.
		/// </summary>
		public void Play() { Play(states[0].name); }
		public void Play(string name) { playing = this[name]; started = Time.now; }
		public bool IsPlaying(string name) {
			return playing is not null && playing.name == name && Time.now - started < playing.length / playing.speed;
		}
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal override void Copied() {
			states = states.ConvertAll(s => new AnimationState { name = s.name, length = s.length, speed = s.speed });
			playing = null;
		}
	}

	// A clip is just its name.
	public sealed class AudioClip : Object {
		public readonly string name;
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Component {
		/// <summary>
		/// Only writes the clip's name to the console, and no sound is played, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip?.name); }
	}

	public sealed class GUIText : Component {
		public string text;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
}
