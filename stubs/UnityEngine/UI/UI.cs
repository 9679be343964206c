// Stand-in for the Unity engine's UI namespace (UnityEngine.UI), which VehicleControl and PoliceAI
// import; nothing of it is called.
namespace UnityEngine.UI
{
	internal static class UI
	{
	}
}
