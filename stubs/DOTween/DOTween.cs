// Stand-in for DOTween (namespace DG.Tweening): the game only imports the namespace and calls nothing.
namespace DG.Tweening
{
	internal static class Placeholder { }
}
