// Stand-in for the Unity engine (UnityEngine): input and saved preferences. Unity can't run here: the
// host sets the touches, keys, axes and tilt a player's device would give (SetTouch, Lift, PressKey,
// SetAxis and the acceleration setter are the stand-in's own).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> held = new List<Touch> ();
		static HashSet<string> keysDown = new HashSet<string> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		internal static void Reset ()
		{
			held.Clear ();
			keysDown.Clear ();
			axes.Clear ();
			acceleration = mousePosition = Vector3.zero;
		}

		/// <summary>
		/// A finger down (Began) or moved, at pixels from the bottom-left as Unity gives them.
		/// </summary>
		public static void SetTouch (int fingerId, float x, float y)
		{
			Touch t = new Touch { fingerId = fingerId, position = new Vector2 (x, y), phase = TouchPhase.Began };
			int i = held.FindIndex (h => h.fingerId == fingerId);
			if (i < 0) {
				held.Add (t);
				return;
			}
			t.deltaPosition = t.position - held [i].position;
			t.phase = held [i].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved;
			held [i] = t;
		}

		/// <summary>
		/// The finger is lifted: Ended for one frame, then gone.
		/// </summary>
		public static void Lift (int fingerId)
		{
			int i = held.FindIndex (h => h.fingerId == fingerId);
			if (i < 0) return;
			Touch t = held [i];
			t.phase = TouchPhase.Ended;
			held [i] = t;
		}

		public static void PressKey (string name) { keysDown.Add (name); }
		public static void SetAxis (string name, float value) { axes [name] = value; }

		internal static void EndFrame ()
		{
			held.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < held.Count; i++) {
				Touch t = held [i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				held [i] = t;
			}
			keysDown.Clear ();
		}

		public static Touch[] touches { get { return held.ToArray (); } }
		public static bool GetKeyDown (string name) { return keysDown.Contains (name); }
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0; }
		public static bool GetMouseButtonDown (int button) { return false; }
		public static bool GetMouseButtonUp (int button) { return false; }
	}

	/// <summary>
	/// Saved to a file outside the repo, so progress survives a restart; path points it elsewhere.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "car-chase", "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file)) {
							string[] kv = line.Split ('=');
							values [kv [0]] = int.Parse (kv [1]);
						}
				}
				return values;
			}
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static int GetInt (string key) { int v; return Values.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { Values [key] = value; }

		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (file)));
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> kv in Values) lines.Add (kv.Key + "=" + kv.Value);
			File.WriteAllLines (file, lines);
		}
	}
}
