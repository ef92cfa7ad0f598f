// Stand-in for Unity's engine (not to be had here): game objects, components and the transform
// hierarchy, with the engine's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class GameObject
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public string name;
		/// <summary>
		/// Any string works as a tag here, whereas Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was == activeInHierarchy || Engine.loading)
				return;
			// Deactivating here stops coroutines but sends no OnDisable, which Unity does send.
			if (was)
				Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
			else
				foreach (var script in Scripts())
					Engine.Wake(script);
		}

		// The scripts of this object and of its active children, in hierarchy order.
		internal IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour script)
					yield return script;
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.active)
					foreach (var script in child.gameObject.Scripts())
						yield return script;
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour script && !Engine.loading && activeInHierarchy)
				Engine.Wake(script);
			return c;
		}

		/// <summary>
		/// A message no script answers is dropped silently here; Unity logs an error for a missing
		/// receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour script)
					Engine.Call(script, methodName);
		}

		/// <summary>
		/// Unity's Find also takes a path such as Parent/Child; this one matches only the whole
		/// name.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.routine == routine);
		// A coroutine's name is its method's, as the compiler writes it into the iterator's type.
		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.routine.GetType().Name.StartsWith("<" + methodName + ">"));
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;
		public int GetChildCount() => children.Count;
		public Transform GetChild(int index) => children[index];

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

		public void LookAt(Vector3 worldPosition)
		{
			var d = (worldPosition - position).normalized;
			rotation = Quaternion.Euler((float)(-Math.Asin(d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Camera : Behaviour
	{
		// The first active, enabled camera tagged MainCamera.
		public static Camera main => Engine.objects.Find(o => o.CompareTag("MainCamera") && o.activeInHierarchy && o.GetComponent<Camera>()?.enabled == true)?.GetComponent<Camera>();
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
	}

	public class Animator : Behaviour { }

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip?.name);
	}
}
