// Stand-ins for the NGUI widgets the scripts set: no drawing, only the values.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
