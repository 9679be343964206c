// Stand-in for the uTools tween library: uTweenPosition, the one member uDragObject calls. It moves an
// object's local position from one point to another over a time, as the library's tween does.
using UnityEngine;

namespace uTools
{
	public class uTweenPosition : MonoBehaviour
	{
		public Vector3 from, to;
		public float duration;
		float elapsed;

		public static uTweenPosition Begin (GameObject go, Vector3 from, Vector3 to, float duration)
		{
			uTweenPosition tween = go.GetComponent<uTweenPosition> () ?? go.AddComponent<uTweenPosition> ();
			tween.from = from;
			tween.to = to;
			tween.duration = duration;
			tween.elapsed = 0;
			tween.enabled = true;
			go.transform.localPosition = from;
			return tween;
		}

		void Update ()
		{
			elapsed += Time.deltaTime;
			transform.localPosition = Vector3.Lerp (from, to, duration > 0 ? elapsed / duration : 1);
			if (elapsed >= duration) enabled = false;
		}
	}
}
