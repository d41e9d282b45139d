// Stand-in for Unity's UnityEngine.SceneManagement: src/ only imports the namespace and uses none of its types.
namespace UnityEngine.SceneManagement
{
	internal static class Placeholder { }
}
