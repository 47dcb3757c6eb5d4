// Stand-in for UnityEngine.Texture, Texture2D and Sprite (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGBAHalf = 17,
        RGBAFloat = 20
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public abstract class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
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

        public bool isReadable
        {
            get { return true; }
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

        public bool Reinitialize(int width, int height)
        {
            Allocate(width, height);
            return true;
        }

        public bool Reinitialize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            this.format = format;
            Allocate(width, height);
            return true;
        }

        public bool Resize(int width, int height)
        {
            return Reinitialize(width, height);
        }

        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            return Reinitialize(width, height, format, hasMipMap);
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
        }

        private static int Wrap(int v, int size, TextureWrapMode mode)
        {
            switch (mode)
            {
                case TextureWrapMode.Clamp:
                    return v < 0 ? 0 : (v >= size ? size - 1 : v);
                case TextureWrapMode.Mirror:
                {
                    int period = size * 2;
                    int m = ((v % period) + period) % period;
                    return m < size ? m : period - 1 - m;
                }
                case TextureWrapMode.MirrorOnce:
                {
                    int m = v < 0 ? -v - 1 : v;
                    return m >= size ? size - 1 : m;
                }
                default:
                    return ((v % size) + size) % size;
            }
        }

        private int Index(int x, int y)
        {
            return Wrap(y, _height, wrapMode) * _width + Wrap(x, _width, wrapMode);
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
            switch (format)
            {
                case TextureFormat.RGBAFloat:
                case TextureFormat.RGBAHalf:
                    return c;
                case TextureFormat.RGB24:
                    return new Color(Quantize(c.r), Quantize(c.g), Quantize(c.b), 1f);
                case TextureFormat.Alpha8:
                    return new Color(1f, 1f, 1f, Quantize(c.a));
                default:
                    return new Color(Quantize(c.r), Quantize(c.g), Quantize(c.b), Quantize(c.a));
            }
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

        public Color32[] GetPixels32()
        {
            var result = new Color32[_pixels.Length];
            for (int i = 0; i < _pixels.Length; i++)
            {
                var c = _pixels[i];
                result[i] = new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
            }

            return result;
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < _pixels.Length)
            {
                throw new ArgumentException("Array size must be at least width*height.");
            }

            for (int i = 0; i < _pixels.Length; i++)
            {
                var c = colors[i];
                _pixels[i] = Store(new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f));
            }
        }

        private static byte ToByte(float v)
        {
            return (byte)Math.Round(Quantize(v) * 255f);
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        // pivot is given relative to the rect (0..1) and kept in pixels, as Unity reports it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit
            };
        }
    }
}
