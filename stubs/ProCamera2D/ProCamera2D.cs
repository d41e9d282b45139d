// Stand-in for ProCamera2D (namespace Com.LuisPedroFonseca.ProCamera2D): the game only imports the namespace and calls nothing.
namespace Com.LuisPedroFonseca.ProCamera2D
{
	internal static class Placeholder { }
}
