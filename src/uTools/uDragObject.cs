/*
 * Moves a UI element with the pointer: each drag event tweens its RectTransform from the current
 * local position by the pointer delta over 0.02 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace uTools
{
		[AddComponentMenu("uTools/Internal/Drag Object(uTools)")]
		public class uDragObject : MonoBehaviour, IDragHandler
		{
				public RectTransform target;
				/// <summary>
				/// Falls back to this object's own RectTransform when none is assigned.
				/// </summary>
				RectTransform cacheTarget {
						get {
								if (target == null) {
										target = GetComponent <RectTransform>();
								}
								return target;
						}
				}

				void Start ()
				{

				}

				void Update ()
				{

				}

				public void OnDrag (PointerEventData eventData)
				{
						var from = cacheTarget.localPosition;
						var to = from + new Vector3 (eventData.delta.x, eventData.delta.y);
						uTweenPosition.Begin (cacheTarget.gameObject, from, to, 0.02f);
				}
		}
}
