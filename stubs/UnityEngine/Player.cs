// Stand-in for the Unity engine's services (Application, PlayerPrefs, Input, Screen, Time, Debug)
// and its camera, renderers, colliders, sound, particles, textures and forms. Nothing is drawn or
// heard: each sound and particle Play is recorded with its object's name.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get; internal set; } = Path.GetFullPath("persistentData");

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Record("[quit]");
		}

		/// <summary>Writes a blank PNG of the screen's size under persistentDataPath at the end of the frame.</summary>
		public static void CaptureScreenshot(string filename) { Engine.pendingShot = filename; }
	}

	/// <summary>Kept in a file under persistentDataPath, so the values survive between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != File)
				{
					loadedFrom = File;
					values = System.IO.File.Exists(File)
						? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(f => f[0], f => int.Parse(f[1]))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Record(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>The host sets the pointer, button 0 and the keys; a press or release shows on the next frame.</summary>
	public static class Input
	{
		internal static bool held, wasHeld, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysWere = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void Next()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			keysDown.Clear();
			keysDown.UnionWith(keys.Except(keysWere));
			keysWere.Clear();
			keysWere.UnionWith(keys);
		}

		internal static void Reset()
		{
			held = wasHeld = down = up = false;
			keys.Clear();
			keysWere.Clear();
			keysDown.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
		public static bool showCursor = true;
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.dt; } }
	}

	/// <summary>Orthographic, 8 units tall, 100 pixels a unit, made anew in each level at (0, 0, -10).</summary>
	public sealed class Camera : Component
	{
		static Camera current;

		public static Camera main
		{
			get
			{
				if (!current)
				{
					current = new GameObject("Main Camera").AddComponent<Camera>();
					current.transform.position = new Vector3(0, 0, -10);
				}
				return current;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * 100 + Screen.width / 2f, (p.y - c.y) * 100 + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / 100 + c.x, (p.y - Screen.height / 2f) / 100 + c.y, p.z + c.z);
		}
	}

	public static class GeometryUtility
	{
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 c = camera.transform.position;
			float w = Screen.width / 200f, h = Screen.height / 200f;
			return new[] {
				new Plane(new Vector3(1, 0, 0), new Vector3(c.x - w, 0, 0)),
				new Plane(new Vector3(-1, 0, 0), new Vector3(c.x + w, 0, 0)),
				new Plane(new Vector3(0, 1, 0), new Vector3(0, c.y - h, 0)),
				new Plane(new Vector3(0, -1, 0), new Vector3(0, c.y + h, 0)),
				new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, c.z + 0.3f)),
				new Plane(new Vector3(0, 0, -1), new Vector3(0, 0, c.z + 1000)),
			};
		}

		/// <summary>False only when the box lies wholly behind one of the planes.</summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 m = bounds.center, e = bounds.extents;
			foreach (Plane p in planes)
			{
				Vector3 n = p.normal;
				float reach = Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z;
				if (n.x * m.x + n.y * m.y + n.z * m.z + p.distance + reach < 0) return false;
			}
			return true;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public Bounds bounds { get { return Engine.WorldBounds(gameObject); } }
	}

	public class MeshRenderer : Renderer { }

	public class BoxCollider : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Record("[sound] " + name);
		}

		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Engine.Record("[particles] " + name); }
		public void Stop() { }
	}

	/// <summary>The renderer is not rebuilt: the texture is a blank image of its size.</summary>
	public class Texture2D : Object
	{
		readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3]);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			byte[] number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}

	/// <summary>Keeps what it was given, as "name: value" and "name: file, N bytes".</summary>
	public class WWWForm
	{
		internal readonly List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) { fields.Add(fieldName + ": " + value); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			fields.Add(fieldName + ": " + fileName + ", " + contents.Length + " bytes");
		}
	}
}
