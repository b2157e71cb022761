// Stand-in for the Unity engine (not the engine itself): its object model, headless.
// Objects, components, transforms and behaviours with the members that src/ calls; the frame loop
// that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		[NonSerialized] internal bool destroyed;

		// A destroyed object reads false, as in Unity.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.ScheduleDestroy (obj, t);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject can be cloned here: passing a component throws
			// InvalidCastException at this cast, whereas Unity clones the component's GameObject
			// and returns the matching component.
			GameObject g = (GameObject)(Object)original;
			return (T)(Object)Engine.Clone (g, null, g.transform.position, g.transform.rotation);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone ((GameObject)(Object)original, null, position, rotation);
		}

		public static T Instantiate<T> (T original, Transform parent) where T : Object
		{
			GameObject g = (GameObject)(Object)original;
			return (T)(Object)Engine.Clone (g, parent, g.transform.localPosition, g.transform.localRotation);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool prefab;

		public GameObject (string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, so GetComponent<RectTransform> succeeds on
			// any object; in Unity only UI objects carry one.
			transform = new RectTransform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value || destroyed)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged (this, !was);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Engine.Attach (this, c);
			if (Engine.Running && activeInHierarchy && !prefab && c is MonoBehaviour)
				Engine.Wake (c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent (Type type)
		{
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag just matches nothing here and gives an empty array; Unity throws
			// for a tag that is not defined.
			return Engine.objects.FindAll (g => g.tag == tag && !g.prefab && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Quaternion rot = Quaternion.identity;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parentTransform; } }

		public Quaternion localRotation {
			get { return rot; }
			set { rot = value.Normalized (); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? rot : parentTransform.rotation * rot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localPosition + rot * Vector3.Scale (localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint (local);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			if (parentTransform != null)
				p = parentTransform.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (rot) * (p - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		// Moves along the object's own rotated axes, as Unity's default Space.Self does.
		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = rot * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate (new Vector3 (x, y, z));
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			// Only world position and rotation are kept here; Unity also adjusts localScale so the
			// world scale stays the same.
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}

		public void SetAsFirstSibling ()
		{
			SetSiblingIndex (0);
		}

		public void SetAsLastSibling ()
		{
			if (parentTransform != null)
				SetSiblingIndex (parentTransform.children.Count - 1);
		}

		public void SetSiblingIndex (int index)
		{
			if (parentTransform == null)
				return;
			List<Transform> list = parentTransform.children;
			list.Remove (this);
			list.Insert (Math.Max (0, Math.Min (index, list.Count)), this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour)
					Engine.EnabledChanged ((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartRoutine (this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Engine.Method (GetType (), methodName);
			return Engine.StartRoutine (this, (IEnumerator)m.Invoke (this, null), methodName);
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in Engine.routines)
				if (c.owner == this && c.name == methodName)
					c.done = true;
		}

		public void StopCoroutine (Coroutine routine)
		{
			routine.done = true;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingFor;
		internal float wakeTime;
		internal int frame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
