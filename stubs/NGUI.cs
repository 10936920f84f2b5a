// Stand-in for the NGUI UI kit: a label keeps its text and a sprite reports its type; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled }

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}
