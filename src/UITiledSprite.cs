using UnityEngine;

/// <summary>
/// Tiled version of the UISprite.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Only the reported type differs from the sliced base class, so drawing repeats the sprite as
	/// tiles.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
