// Stand-in for the Unity engine's event system (UnityEngine.EventSystems): the drag handler that
// uDragObject implements. Unity can't run here; a caller hands OnDrag the pointer's move.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 delta;
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}
}
