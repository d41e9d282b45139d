// Stand-in for Unity's UnityEngine.U2D.SpriteAtlas: a named set of sprites. Like a built atlas, it has every sprite the game asks it for (a blank one is added on first request).
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly List<Sprite> sprites = new List<Sprite>();

		public int spriteCount { get { return sprites.Count; } }

		public Sprite GetSprite(string name)
		{
			Sprite s = sprites.Find(x => x.name == name);
			if (s == null) sprites.Add(s = new Sprite { name = name });
			return s;
		}

		public int GetSprites(Sprite[] result)
		{
			int n = System.Math.Min(result.Length, sprites.Count);
			sprites.CopyTo(0, result, 0, n);
			return n;
		}
	}
}
