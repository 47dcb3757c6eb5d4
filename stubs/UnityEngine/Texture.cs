// Stand-in for UnityEngine.Texture, Texture2D and Sprite (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public enum FilterMode
    {
        Point = 0
    }

    public abstract class Texture : Object
    {
        public virtual int width { get; }
        public virtual int height { get; }
        public FilterMode filterMode { get; set; }
    }

    // Keeps its pixels in a Color array, row by row from the bottom-left, as Unity lays them out.
    // 8-bit formats store each channel rounded to 1/255, like the real texture memory.
    public sealed class Texture2D : Texture
    {
        private Color[] _pixels;
        private int _width;
        private int _height;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored here, so no mip levels are made, unlike Unity.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            _width = width;
            _height = height;
            _pixels = new Color[width * height];
        }

        public TextureFormat format { get; private set; }

        public override int width
        {
            get { return _width; }
        }

        public override int height
        {
            get { return _height; }
        }

        /// <summary>
        /// Does nothing in this stub, where Unity uploads the pixel changes to the GPU; here reads
        /// see writes at once.
        /// </summary>
        public void Apply()
        {
        }

        private static float Quantize(float v)
        {
            return (float)Math.Round(v * 255f) / 255f;
        }

        private Color Store(Color c)
        {
            return new Color(Quantize(c.r), Quantize(c.g), Quantize(c.b), Quantize(c.a));
        }

        public Color GetPixel(int x, int y)
        {
            // Coordinates are not clamped or wrapped as Unity does by wrap mode; ones outside the
            // texture throw or read another row.
            return _pixels[y * _width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            _pixels[y * _width + x] = Store(color);
        }

        public Color[] GetPixels()
        {
            return (Color[])_pixels.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
            {
                Array.Copy(_pixels, (y + j) * _width + x, result, j * blockWidth, blockWidth);
            }

            return result;
        }

        public void SetPixels(Color[] colors)
        {
            SetPixels(0, 0, _width, _height, colors);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    _pixels[(y + j) * _width + x + i] = Store(colors[j * blockWidth + i]);
                }
            }
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }
    }
}
