using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's commands, one a line. Only frames, wait and click run frames; touch, lift, key, axis,
/// tilt, place, velocity, enter and exit just set the state the next frame sees. Positions on the
/// screen are pixels from the top-left, as screen prints them.
/// </summary>
public class Commands {

	TextWriter output;
	int errorsSeen;

	public Commands (TextWriter output) {
		this.output = output;
	}

	/// <summary>
	/// Carries out one command line; one it can't carry out prints a line starting with "error:".
	/// Returns false once the session is over: quit, or the game quit.
	/// </summary>
	public bool Run (string line) {
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		bool more = true;
		try {
			if (w.Length > 0) {
				more = Do(w, line.Trim().Substring(w[0].Length).Trim());
			}
		} catch (Exception e) {
			output.WriteLine("error: " + line.Trim() + ": " + e.Message);
		}
		// Exceptions thrown by the game's scripts: the stand-in logs them and goes on, as Unity does.
		Dictionary<string, int> errors = new Dictionary<string, int>();
		errorsSeen = Math.Min(errorsSeen, Engine.errors.Count);
		for (; errorsSeen < Engine.errors.Count; errorsSeen++) {
			string error = Engine.errors[errorsSeen].Split('\n')[0].Trim();
			errors[error] = errors.ContainsKey(error) ? errors[error] + 1 : 1;
		}
		foreach (KeyValuePair<string, int> error in errors) {
			output.WriteLine("error: " + error.Key + (error.Value > 1 ? " (" + error.Value + " times)" : ""));
		}
		return more;
	}

	bool Do (string[] w, string rest) {
		switch (w[0]) {
		case "quit":
			return false;
		case "frames":
			return Frames((int)Number(w, 1));
		case "wait":
			return Frames((int)Math.Round(Number(w, 1) / 0.02f));
		case "click":
			Engine.Click(Number(w, 1), Number(w, 2));
			return Frames(1);
		case "touch":
			Input.SetTouch((int)Number(w, 1), Number(w, 2), Screen.height - Number(w, 3));
			break;
		case "lift":
			Input.Lift((int)Number(w, 1));
			break;
		case "key":
			Input.PressKey(rest);
			break;
		case "axis":
			Input.SetAxis(Word(w, 1), Number(w, 2));
			break;
		case "tilt":
			Input.acceleration.x = Number(w, 1);
			break;
		case "place":
			Transform t = Find(Word(w, 1)).transform;
			t.position = new Vector3(Number(w, 2), Number(w, 3), Number(w, 4));
			if (w.Length > 5) {
				t.eulerAngles = new Vector3(t.eulerAngles.x, Number(w, 5), t.eulerAngles.z);
			}
			break;
		case "velocity":
			Rigidbody body = Find(Word(w, 1)).GetComponent<Rigidbody>();
			if (body == null) {
				throw new ArgumentException("no Rigidbody on " + w[1]);
			}
			body.velocity = new Vector3(Number(w, 2), Number(w, 3), Number(w, 4));
			break;
		case "enter":
			Engine.Contact(Collider(Word(w, 1)), Collider(Word(w, 2)));
			break;
		case "exit":
			Engine.Part(Collider(Word(w, 1)), Collider(Word(w, 2)));
			break;
		case "screen":
			foreach (GuiDraw d in Engine.draws) {
				output.WriteLine(d.kind + " " + Show(d.rect.x) + " " + Show(d.rect.y) + " " + Show(d.rect.width) + " " + Show(d.rect.height) + " " +
					(d.texture ?? "-") + " " + Show(d.rotation) + (string.IsNullOrEmpty(d.text) ? "" : " " + Show(d.text)));
			}
			foreach (GameObject go in Engine.objects) {
				GUIText text = go.GetComponent<GUIText>();
				if (text != null && go.activeInHierarchy) {
					output.WriteLine("GUIText " + go.name + " " + Show(text.text));
				}
			}
			break;
		case "inspect":
			Inspect(Find(Word(w, 1)));
			break;
		case "print":
			Print(Word(w, 1));
			break;
		default:
			throw new ArgumentException("unknown command");
		}
		return true;
	}

	/// <summary>
	/// Runs n frames; stops when the game quits.
	/// </summary>
	bool Frames (int n) {
		for (int i = 0; i < n; i++) {
			Engine.Frame();
			if (Engine.quitRequested) {
				output.WriteLine("game quit");
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The object a command names: "Name", or "Parent/Name" when several share a name (the first
	/// one built, active ones first).
	/// </summary>
	public static GameObject Find (string path) {
		string[] names = path.Split('/');
		GameObject found = null;
		foreach (GameObject go in Engine.objects) {
			Transform t = go.transform;
			int i = names.Length - 1;
			while (i >= 0 && t != null && t.name == names[i]) {
				t = t.parent;
				i--;
			}
			if (i < 0 && (found == null || go.activeInHierarchy && !found.activeInHierarchy)) {
				found = go;
			}
		}
		if (found == null) {
			throw new ArgumentException("no object " + path);
		}
		return found;
	}

	static Collider Collider (string path) {
		Collider collider = Find(path).GetComponent<Collider>();
		if (collider == null) {
			throw new ArgumentException("no collider on " + path);
		}
		return collider;
	}

	/// <summary>
	/// Pose, state and each component's public fields and properties, one a line.
	/// </summary>
	void Inspect (GameObject go) {
		Transform t = go.transform;
		output.WriteLine(go.name + " active " + go.activeInHierarchy + " tag " + go.tag + " position " + Show(t.position) +
			" rotation " + Show(t.eulerAngles) + " parent " + (t.parent == null ? "-" : t.parent.name));
		foreach (Component c in go.GetComponents<Component>()) {
			if (c is Transform) {
				continue;
			}
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
				FieldInfo f = m as FieldInfo;
				PropertyInfo p = m as PropertyInfo;
				Type owner = m.DeclaringType;
				if (f == null && (p == null || !p.CanRead || p.GetIndexParameters().Length > 0) || owner == typeof(UnityEngine.Object) || owner == typeof(Component) || owner == typeof(MonoBehaviour)) {
					continue;
				}
				string value;
				try {
					value = Show(f != null ? f.GetValue(c) : p.GetValue(c));
				} catch (Exception e) {
					value = "error " + (e.InnerException ?? e).Message;
				}
				output.WriteLine("  " + c.GetType().Name + "." + m.Name + " = " + value);
			}
		}
	}

	/// <summary>
	/// A static field or property of the game (or of the engine: Time.timeScale, Application.loadedLevel).
	/// </summary>
	void Print (string name) {
		int dot = name.LastIndexOf('.');
		if (dot < 0) {
			throw new ArgumentException("expected Class.field");
		}
		string member = name.Substring(dot + 1);
		Type type = typeof(Menu).Assembly.GetType(name.Substring(0, dot)) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name.Substring(0, dot));
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
		FieldInfo f = type == null ? null : type.GetField(member, flags);
		PropertyInfo p = type == null || f != null ? null : type.GetProperty(member, flags);
		if (f == null && p == null) {
			throw new ArgumentException("no static " + name);
		}
		output.WriteLine(name + " = " + Show(f != null ? f.GetValue(null) : p.GetValue(null)));
	}

	static string Word (string[] w, int i) {
		if (i >= w.Length) {
			throw new ArgumentException("missing argument");
		}
		return w[i];
	}

	static float Number (string[] w, int i) {
		return float.Parse(Word(w, i), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	static string Show (object v) {
		if (v == null) {
			return "null";
		}
		if (v is float) {
			return ((float)v + 0f).ToString("0.###", CultureInfo.InvariantCulture);
		}
		if (v is Vector3) {
			Vector3 p = (Vector3)v;
			return "(" + Show(p.x) + ", " + Show(p.y) + ", " + Show(p.z) + ")";
		}
		if (v is UnityEngine.Object) {
			return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		}
		if (v is string) {
			return "\"" + v + "\"";
		}
		if (v is IEnumerable) {
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)v) {
				items.Add(Show(item));
			}
			return "[" + string.Join(", ", items) + "]";
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
