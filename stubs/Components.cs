// Stand-in for the Unity engine's built-in components and assets: renderers, camera, canvas, 2D
// physics bodies and colliders, audio (Play prints the clip's name) and the textures that the
// screenshot code names. They hold their values; nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public RenderTexture targetTexture;

        public static Camera main => Object.FindObjectOfType<Camera>();

        public void Render() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => Console.WriteLine("[sound] " + clip?.name);
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply(bool updateMipmaps) { }
        public byte[] EncodeToJPG() => throw new NotSupportedException("the stand-in encodes PNG only");

        /// <summary>A black RGB image of the texture's size.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            put(header, 0, (uint)width);
            put(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 2;
            chunk(png, "IHDR", header);
            MemoryStream data = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++) zlib.Write(new byte[1 + width * 3]);
            chunk(png, "IDAT", data.ToArray());
            chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void put(byte[] bytes, int at, uint value)
        {
            for (int i = 0; i < 4; i++) bytes[at + i] = (byte)(value >> (24 - 8 * i));
        }

        static void chunk(Stream png, string type, byte[] data)
        {
            byte[] bytes = new byte[data.Length + 12];
            put(bytes, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) bytes[4 + i] = (byte)type[i];
            data.CopyTo(bytes, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < data.Length + 8; i++)
            {
                crc ^= bytes[i];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            put(bytes, data.Length + 8, ~crc);
            png.Write(bytes);
        }
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth) { }
    }
}
