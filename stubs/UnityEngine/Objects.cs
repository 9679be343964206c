// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, transforms and
// MonoBehaviour's Invoke and coroutines. Unity can't run here; Engine.cs runs the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b)) return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone (original, position, rotation); }

		/// <summary>
		/// The object goes at the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy (Object obj) { Engine.doomed.Add (obj); }

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				if (go is T) return go as T;
				foreach (Component c in go.components)
					if (c is T) return c as T;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool activeOwn = true;

		public string tag = "Untagged";
		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			bool rect = Array.IndexOf (types, typeof(RectTransform)) >= 0;
			Attach (rect ? new RectTransform () : new Transform ());
			Engine.objects.Add (this);
			foreach (Type t in types)
				if (t != typeof(RectTransform)) AddComponent (t);
		}

		public bool activeSelf { get { return activeOwn; } }
		public bool activeInHierarchy { get { return activeOwn && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }
		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
		/// object's components, and this stub calls neither.
		/// </summary>
		public void SetActive (bool value) { activeOwn = value; }

		internal Component Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
			return c;
		}

		public Component AddComponent (Type t)
		{
			Component c = Attach ((Component)Activator.CreateInstance (t));
			Engine.Awake (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component GetComponent (Type t)
		{
			foreach (Component c in components)
				if (t.IsInstanceOfType (c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T> () where T : class { return GetComponent (typeof(T)) as T; }
		public T[] GetComponents<T> () where T : class { return components.FindAll (c => c is T).ConvertAll (c => c as T).ToArray (); }

		/// <summary>
		/// The options are ignored and only MonoBehaviours are tried, so a message with no receiver
		/// passes silently even with RequireReceiver, where Unity logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Engine.Send (c, methodName, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent (Type t) { return owner.GetComponent (t); }
		public T GetComponent<T> () where T : class { return owner.GetComponent<T> (); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { owner.SendMessage (methodName, value, options); }

		// Unity 4's shortcut properties.
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In this stub enabled is a plain field, so setting it calls nothing; in Unity enabled is
		/// a property, and changing it calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Invocation (this, methodName, Time.time + time)); }

		public bool IsInvoking (string methodName)
		{
			return Engine.invokes.Exists (i => i.owner == this && i.method == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine (this, routine);
			Engine.coroutines.Add (c);
			Engine.Step (c);
			return c;
		}

		/// <summary>
		/// Stops the coroutine running this very enumerator; a new one from the same method stops nothing.
		/// </summary>
		public void StopCoroutine (IEnumerator routine) { Engine.coroutines.RemoveAll (c => c.routine == routine); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Keeps the world pose, as Unity's parent setter does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (l.x / s.x, l.y / s.y, l.z / s.z);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool done;
		internal Coroutine (MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
