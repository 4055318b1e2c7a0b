// A plain stand-in of the engine, for running these scripts here: the host side, with the scenes in
// build order, the frame loop, messages by name, coroutines, Invoke and delayed destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The scenes in build order: a name and a builder that makes the scene's objects.</summary>
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		/// <summary>Set by Application.Quit; the host ends its frame loop.</summary>
		public static bool quit { get; internal set; }

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string name;
			public float wake;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static readonly List<(MonoBehaviour owner, string name, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static bool building;
		internal static int level, pending = -1, frame;
		static readonly List<Collider> hovered = new List<Collider>();

		/// <summary>Clears all that an earlier run left and loads scene 0.</summary>
		public static void Start()
		{
			foreach (var go in objects.ToArray())
				Remove(go);
			destroys.Clear();
			Input.held.Clear();
			Input.Frame();
			quit = false;
			frame = 0;
			pending = -1;
			Load(0);
		}

		/// <summary>Runs one frame of Time.fixedDeltaTime.</summary>
		public static void Frame()
		{
			frame++;
			Input.Frame();
			foreach (var mb in Behaviours().Where(mb => !mb.started))
			{
				mb.started = true;
				Call(mb, "Start", null);
			}
			foreach (var mb in Behaviours().Where(mb => mb.started))
				Call(mb, "FixedUpdate", null);
			Physics.Step();
			Mouse();
			foreach (var mb in Behaviours().Where(mb => mb.started))
				Call(mb, "Update", null);
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && Time.time >= r.wake)
					Step(r);
			foreach (var i in invokes.ToArray())
				if (Time.time >= i.time && invokes.Remove(i))
					Call(i.owner, i.name, null);
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.time && destroys.Remove(d))
					Remove(d.obj);
			int next = pending;
			pending = -1;
			if (next >= 0)
				Load(next);
		}

		static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>().Where(mb => mb.enabled).ToList();

		/// <summary>The components of type T on the active objects of the scene.</summary>
		internal static List<T> Active<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

		/// <summary>Objects not kept by DontDestroyOnLoad go, the scene is built, then its objects wake.</summary>
		static void Load(int index)
		{
			foreach (var go in objects.ToArray())
				if (!go.kept)
					Remove(go);
			level = index;
			building = true;
			scenes[index].build();
			building = false;
			foreach (var go in objects.ToArray())
				if (go.activeSelf)
					Awake(go);
		}

		internal static void Awake(GameObject go)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.awoken && !go.destroyed)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
		}

		internal static void Remove(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static void Step(Routine r)
		{
			if (!r.routine.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wake = r.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}

		/// <summary>Calls the method on every behaviour of an active object, private ones included.</summary>
		internal static void Send(GameObject go, string message, object arg)
		{
			if (go.activeSelf)
				foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
					Call(mb, message, arg);
		}

		/// <summary>A method that returns an IEnumerator is started as a coroutine on its behaviour.</summary>
		static void Call(MonoBehaviour mb, string message, object arg)
		{
			var method = Method(mb, message);
			if (method == null || mb.destroyed)
				return;
			var args = method.GetParameters().Length == 0 ? null : new[] { arg };
			if (method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				mb.StartCoroutine(routine);
		}

		/// <summary>The behaviour's instance method of that name, private ones included, as messages find it.</summary>
		internal static MethodInfo Method(MonoBehaviour mb, string name) =>
			mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>OnMouseEnter and OnMouseExit for the colliders under the mouse, leaving out layer 2.</summary>
		static void Mouse()
		{
			var camera = Camera.main;
			if (!camera)
				return;
			var point = camera.ScreenToWorldPoint(Input.mousePosition);
			var under = Physics.Colliders().Where(c => c.gameObject.layer != 2 && c.Under(point)).ToList();
			foreach (var c in hovered.Except(under))
				if (c)
					Send(c.gameObject, "OnMouseExit", null);
			foreach (var c in under.Except(hovered))
				Send(c.gameObject, "OnMouseEnter", null);
			hovered.Clear();
			hovered.AddRange(under);
		}
	}
}
