// A plain stand-in for the game's UI library, NGUI: only the members that the mod calls. It is not the library.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Font trueTypeFont;
    public int fontSize;
}
public class UIFont : MonoBehaviour
{
    public Font dynamicFont;
}
public class UIInput : MonoBehaviour
{
}
public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
}
public class UISpriteData
{
}
public static class NGUIText
{
    public static Font dynamicFont;
    public static int finalSize;
}
