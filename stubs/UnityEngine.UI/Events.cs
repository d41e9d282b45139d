// Stand-in for Unity's UnityEngine.Events: the game only imports the namespace.
namespace UnityEngine.Events
{
	internal static class Imported { }
}
