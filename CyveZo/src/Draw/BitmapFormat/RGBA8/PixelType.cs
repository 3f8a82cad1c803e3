/*
 * A four-byte pixel laid out sequentially as r, g, b, a, which is the byte order of RGBA32
 * textures; ToString prints all four channels as numbers.
 */
using System.Runtime.InteropServices;

namespace CyveZo.Draw.BitmapFormat.RGBA8
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PixelType : IPixelType
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public PixelType(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return $"<RGBA8 ({r}, {g}, {b}, {a})>";
        }
    }
}
