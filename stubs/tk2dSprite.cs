// Stand-in for the 2D Toolkit plug-in: a sprite with its tint, which the menu greys for mute.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1);
}

namespace tk2dRuntime.TileMap
{
    /// <summary>Only here so that the namespace the menu imports exists; nothing uses it.</summary>
    internal class Placeholder
    {
    }
}
