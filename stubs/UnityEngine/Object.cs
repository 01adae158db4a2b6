// Stand-in for the Unity engine (not the engine itself): objects, components, scripts and the
// transform hierarchy, with the lifecycle that Unity documents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

#pragma warning disable 660, 661
	public class Object {
		internal bool destroyed;

		internal Object Clone() { return (Object)MemberwiseClone(); }

		// False when null or destroyed, as in Unity; == follows it.
		public static implicit operator bool(Object o) {
			return o is not null && !(o is Component c ? c.gameObject.destroyed : o.destroyed);
		}
		/// <summary>
		/// Two distinct destroyed objects compare equal in this stub; Unity compares them by
		/// instance ID and gives false.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return (bool)a ? ReferenceEquals(a, b) : !(bool)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Host.Copy(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Copy(original, position, rotation);
		}

		// Removes the object with its children at the end of the frame t seconds of game time on.
		public static void Destroy(Object obj, float t = 0) {
			// A component or any other non-GameObject passed here is ignored by this stub, while
			// Unity destroys it.
			if (obj is GameObject g) Host.doomed.Add((g, Time.now + t));
		}
	}
#pragma warning restore 660, 661

	public sealed class GameObject : Object {
		public string name, tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return inScene && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) Host.Wake(this);
			else Host.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && !Host.building) Host.Enable(m);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public void SendMessage(string methodName) {
			if (!Host.Send(this, methodName, null)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			// A name containing a slash is matched whole here, whereas Unity treats it as a path
			// through the hierarchy.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		// Called on a copy made by Instantiate, for state that the copy must not share.
		internal virtual void Copied() { }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine); }

		internal override void Copied() { awoken = started = false; }
	}

	public sealed class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		internal Quaternion localRotation = Quaternion.identity;

		// The host builds with this: the local values stay as they are.
		public Transform parent {
			get { return parentTransform; }
			// Unity's setter instead keeps the world position and rotation and recomputes the
			// local values.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		internal Vector3 lossyScale {
			get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent is null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
