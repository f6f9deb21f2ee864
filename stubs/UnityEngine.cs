// A stand-in for the Unity engine, not Unity itself: it holds only the members that the game's
// scripts and the example call, under Unity's own names, and does their work plainly. Nothing is
// drawn. PlayerLoop, the frame loop that the engine would run, is the stand-in's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Starts the named IEnumerator method of this behaviour and runs it to its first yield at once.
		public void StartCoroutine (string methodName) {
			var routine = (IEnumerator)PlayerLoop.Method (this, methodName).Invoke (this, null);
			PlayerLoop.Start (new PlayerLoop.Coroutine { owner = this, name = methodName, routine = routine });
		}

		// Stops every coroutine of this behaviour started under that name.
		public void StopCoroutine (string methodName) {
			PlayerLoop.Stop (this, methodName);
		}
	}

	public class GameObject {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string name;
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		// As in Unity, the new component's Awake runs at once.
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			PlayerLoop.Method (component, "Awake")?.Invoke (component, null);
			return component;
		}

		// Only an active object (itself and its parents active) is found.
		public static GameObject Find (string name) => scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }

		public void SetParent (Transform newParent) {
			parent = newParent;
			newParent.children.Add (this);
		}

		// Looks among the direct children by name, inactive ones too.
		public Transform Find (string name) => children.FirstOrDefault (child => child.gameObject.name == name);
	}

	public class Texture {
		public string name;
	}

	public class Texture2D : Texture {
		// The pixels are not kept: nothing here draws.
		public Texture2D (int width, int height) {
		}
	}

	public class Material {
		public Texture mainTexture;
	}

	public class MeshRenderer : Component {
		public Material material = new Material ();
	}

	public class Animator : Behaviour {
		// The stand-in's own: the triggers set, in order, where a renderer would play them.
		public readonly List<string> Triggers = new List<string> ();

		public void SetTrigger (string name) {
			Triggers.Add (name);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Integers kept in PlayerPrefs.txt in the working directory, one key=value a line: read at first
	// use, written on every change.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists (FileName)
			? File.ReadLines (FileName).Select (line => line.Split ('=', 2)).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Values.TryGetValue (key, out var value) ? value : 0;

		public static void SetInt (string key, int value) {
			Values [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}

		static void Save () => File.WriteAllLines (FileName, values.Select (pair => pair.Key + "=" + pair.Value));
	}

	// The stand-in's own frame loop. Each frame of 1/60 s of game time runs the Update of every
	// enabled behaviour on an active object, then resumes every coroutine whose wait is over.
	public static class PlayerLoop {
		internal class Coroutine {
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator routine;
			internal double resumeAt;
		}

		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static int frame;
		static double time => frame / 60.0;

		// Empties the scene and stops every coroutine, as loading a new scene does.
		public static void Clear () {
			GameObject.scene.Clear ();
			coroutines.Clear ();
			frame = 0;
		}

		public static void Run (float seconds) {
			for (int end = frame + (int)Math.Round (seconds * 60); frame < end;) {
				frame++;
				var behaviours = GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
				foreach (var behaviour in behaviours.Where (b => b.enabled))
					Method (behaviour, "Update")?.Invoke (behaviour, null);
				foreach (var coroutine in coroutines.ToList ())
					if (coroutines.Contains (coroutine) && coroutine.resumeAt <= time + 1e-5)
						Step (coroutine);
			}
		}

		internal static MethodInfo Method (object target, string name) =>
			target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);

		internal static void Start (Coroutine coroutine) {
			coroutines.Add (coroutine);
			Step (coroutine);
		}

		internal static void Stop (MonoBehaviour owner, string name) {
			coroutines.RemoveAll (c => c.owner == owner && c.name == name);
		}

		// Runs the coroutine to its next yield; a WaitForSeconds sets when it resumes, any other
		// yield resumes it next frame.
		static void Step (Coroutine coroutine) {
			if (coroutine.routine.MoveNext ())
				coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				coroutines.Remove (coroutine);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Behaviour {
	}
}

// The game's scripts have `using` it and call nothing in it; a namespace needs a type to exist.
namespace UnityEngine.SceneManagement {

	public static class SceneManager {
	}
}
