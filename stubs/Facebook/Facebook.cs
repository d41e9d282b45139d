// Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity): the game only imports the namespace and calls nothing.
namespace Facebook.Unity
{
	internal static class Placeholder { }
}
