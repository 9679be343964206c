// Stand-in for the Unity engine (UnityEngine): the parts the game's scripts use, as plain fields.
// Unity can't run here: no physics solver moves a Rigidbody and no renderer draws a Light or a GUIText.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// The Rigidbody on the collider's object or on its nearest parent that has one, or null.
		/// </summary>
		internal Rigidbody attachedRigidbody {
			get {
				Transform t = transform;
				while (t != null && t.GetComponent<Rigidbody> () == null) t = t.parent;
				return t == null ? null : t.GetComponent<Rigidbody> ();
			}
		}
	}

	/// <summary>
	/// The box Physics.Raycast tests: centre and size in local space, kept axis-aligned in the world.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point, normal;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, mass = 20, suspensionDistance = 0.3f;
		public float radius = 0.5f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;

		/// <summary>
		/// Stands in for the solver's wheel spin: the wheel rolls without slip at its car's velocity
		/// along the wheel.
		/// </summary>
		public float rpm {
			get {
				Rigidbody body = attachedRigidbody;
				return body ? Vector3.Dot (body.velocity, transform.forward) / (2 * Mathf.PI * radius) * 60 : 0;
			}
		}

		/// <summary>
		/// No physics solver here, so the wheel never touches the ground.
		/// </summary>
		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit ();
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	/// <summary>
	/// A text on the screen at the object's position in viewport coordinates (0..1).
	/// </summary>
	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Color color = Color.white;
		public Material material = new Material ();
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// A blank placeholder: only its name stands for the art.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}
}
