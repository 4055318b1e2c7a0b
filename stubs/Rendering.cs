// A plain stand-in of the engine, for running these scripts here: renderers, sprites, the overlay
// texture and UI text hold their state; nothing is drawn.
namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Sprite : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
