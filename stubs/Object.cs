// A plain stand-in of the engine, for running these scripts here: objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		/// <summary>Puts an active copy of the object and its components into the current scene and wakes it.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			copy.activeSelf = true;
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			Host.objects.Add(copy);
			Host.Awake(copy);
			return copy;
		}

		/// <summary>Destroys the object at the end of the frame, or t seconds from now.</summary>
		public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add((obj, Time.time + t));
		public static void DestroyImmediate(Object obj) => Host.Remove(obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		/// <summary>An object made while a scene builds belongs to it; one made outside every scene is a prefab.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (Host.building)
				Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		/// <summary>An object built inactive wakes when it is first activated.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Host.building)
				Host.Awake(this);
		}

		/// <summary>Calls the method on every behaviour of this object and of its children.</summary>
		public void BroadcastMessage(string methodName)
		{
			Host.Send(this, methodName, null);
			foreach (var child in Host.objects.ToArray())
				if (child.activeSelf && child.transform.parent == transform)
					child.BroadcastMessage(methodName);
		}

		public static GameObject Find(string name) => Host.objects.Find(g => g.activeSelf && g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

		/// <summary>Starts the named method; only a coroutine started by name can be stopped by name.</summary>
		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, null), methodName);

		/// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
		void StartCoroutine(IEnumerator routine, string methodName)
		{
			var running = new Host.Routine { owner = this, routine = routine, name = methodName };
			Host.routines.Add(running);
			Host.Step(running);
		}

		public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		public void StopAllCoroutines() => Host.routines.RemoveAll(r => r.owner == this);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;
		public Vector3 forward => new Vector3(0f, 0f, 1f);
	}
}
