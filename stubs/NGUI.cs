// Small replacement for the two NGUI widgets the game uses: a 2D sprite with a colour and its alpha,
// and a slider's value. Nothing is drawn.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
    public Color color;
    public Sprite sprite2D;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}
