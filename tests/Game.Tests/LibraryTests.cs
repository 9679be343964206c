/*
 * Calls the drag and singleton scripts directly on objects made in code, with no scene loaded. The
 * constructor resets the engine rather than starting the game through Play, so each test begins
 * with no objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using uTools;
using Xunit;

// Jobs 17 and 18 sit in no scene: they are called here as README shows.
public class LibraryTests
{
	class Garage : UnitySingleton<Garage>
	{
	}

	public LibraryTests ()
	{
		Engine.Reset ();
	}

	[Fact]
	public void DragMovesTheTargetByThePointerDelta ()
	{
		GameObject panel = new GameObject ("Panel", typeof(RectTransform));
		panel.transform.localPosition = new Vector3 (100, 50, 0);
		uDragObject drag = panel.AddComponent<uDragObject> ();
		drag.OnDrag (new PointerEventData { delta = new Vector2 (30, -20) });
		Engine.Frames (5);
		// The delta (30, -20) is added to (100, 50), giving (130, 30). The result is checked only
		// after five frames, so it is expected to be in place by then.
		Assert.Equal (new Vector3 (130, 30, 0), panel.transform.localPosition);
		Assert.Same (panel.transform, drag.target);
		// Dragged by a handle, the target moves and the handle stays.
		uDragObject byHandle = new GameObject ("Handle", typeof(RectTransform)).AddComponent<uDragObject> ();
		byHandle.target = panel.GetComponent<RectTransform> ();
		byHandle.OnDrag (new PointerEventData { delta = new Vector2 (10, 0) });
		Engine.Frames (5);
		// The handle's delta of 10 moves the panel from 130 to 140 on x.
		Assert.Equal (new Vector3 (140, 30, 0), panel.transform.localPosition);
		Assert.Equal (Vector3.zero, byHandle.transform.localPosition);
	}

	[Fact]
	public void SingletonFindsItsObjectOnceOneExists ()
	{
		// Instance is read before any Garage exists, and reading it then gives null.
		Assert.Null (Garage.Instance);
		Garage garage = new GameObject ("Garage").AddComponent<Garage> ();
		Assert.Same (garage, Garage.Instance);
	}
}
