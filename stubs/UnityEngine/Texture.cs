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
        Point = 0,
        Bilinear = 1
    }

    public abstract class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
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

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height, textureFormat, mipChain, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            Allocate(width, height);
        }

        public TextureFormat format { get; private set; }

        public override int width
        {
            get { return _width; }
            set { throw new NotSupportedException("Texture2D width cannot be set; use Reinitialize."); }
        }

        public override int height
        {
            get { return _height; }
            set { throw new NotSupportedException("Texture2D height cannot be set; use Reinitialize."); }
        }

        private void Allocate(int width, int height)
        {
            if (width < 0 || height < 0)
            {
                throw new ArgumentException("Texture dimensions must not be negative.");
            }

            _width = width;
            _height = height;
            _pixels = new Color[width * height];
        }

        internal override Object CloneObject()
        {
            var copy = (Texture2D)base.CloneObject();
            copy._pixels = (Color[])_pixels.Clone();
            return copy;
        }

        public void Apply()
        {
        }

        private static int Wrap(int v, int size)
        {
            return ((v % size) + size) % size;
        }

        private int Index(int x, int y)
        {
            return Wrap(y, _height) * _width + Wrap(x, _width);
        }

        private static float Quantize(float v)
        {
            if (v <= 0f)
            {
                return 0f;
            }

            if (v >= 1f)
            {
                return 1f;
            }

            return (float)Math.Round(v * 255f) / 255f;
        }

        private Color Store(Color c)
        {
            return new Color(Quantize(c.r), Quantize(c.g), Quantize(c.b), Quantize(c.a));
        }

        private void CheckBlock(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > _width || y + blockHeight > _height)
            {
                throw new ArgumentException("Texture rectangle is out of bounds (" + x + "," + y + "," + blockWidth + "," + blockHeight
                    + ") for a " + _width + "x" + _height + " texture.");
            }
        }

        public Color GetPixel(int x, int y)
        {
            if (_width == 0 || _height == 0)
            {
                return new Color(0f, 0f, 0f, 0f);
            }

            return _pixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (_width == 0 || _height == 0)
            {
                return;
            }

            _pixels[Index(x, y)] = Store(color);
        }

        public Color[] GetPixels()
        {
            return (Color[])_pixels.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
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
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight)
            {
                throw new ArgumentException("Array size must be at least width*height.");
            }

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
