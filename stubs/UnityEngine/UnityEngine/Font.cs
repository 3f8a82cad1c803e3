// Stand-in for the Unity engine's Font asset: a named font; no glyphs are rasterised.
namespace UnityEngine
{
    public sealed class Font : Object { }
}
