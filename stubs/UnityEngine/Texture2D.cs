// Stand-in for Unity's Texture2D: LoadImage takes the size from a PNG's header; no pixels are
// decoded.
using System;
using System.Buffers.Binary;
using System.Linq;

namespace UnityEngine;

public class Texture2D : Texture
{
    static readonly byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10 };
    public TextureFormat format;

    public Texture2D(int width, int height, TextureFormat format, bool mipChain)
    {
        this.width = width;
        this.height = height;
        this.format = format;
    }

    public bool LoadImage(byte[] data)
    {
        // Anything that is not a PNG gives false here, while Unity's LoadImage also reads JPG
        // data.
        if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(png))
        {
            return false;
        }
        width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
        height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
        return true;
    }

    public void Apply()
    {
    }
}
