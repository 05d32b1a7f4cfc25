// Stand-in for NGUI's widgets (not rebuilt): they hold what would be drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;

	/// <summary>Sizing to the atlas is the renderer's part; nothing is drawn here.</summary>
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}
