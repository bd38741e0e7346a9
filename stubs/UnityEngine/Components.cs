// Stand-in for Unity's engine (not Unity itself): the built-in components and assets that the game's
// scripts use. Nothing is drawn or played: each keeps the values that the scripts set and read.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect { width = 1, height = 1 };
	}

	public class Material : Object
	{
		private readonly System.Collections.Generic.Dictionary<string, float> mFloats = new System.Collections.Generic.Dictionary<string, float>();
		public void SetFloat(string propertyName, float value) { mFloats[propertyName] = value; }
		public float GetFloat(string propertyName) { float value; return mFloats.TryGetValue(propertyName, out value) ? value : 0; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>No sound here: nothing is played.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}
