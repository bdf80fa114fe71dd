// Stands in for the Unity engine: Resources, TextAsset, textures, materials, shaders, meshes, clips, sprites,
// asset bundles and WWW. Text assets are read from EngineHost.ResourcesPath; everything art would have held is a
// blank placeholder of the requested type, named after the path.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static readonly string[] s_TextExtensions = { ".txt", ".bytes", "", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };

		internal static void Reset() { s_Cache.Clear(); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Object Load(string path)
		{
			Type wanted = null;
			try { wanted = CallerWants(); } catch (Exception) { }
			// Unity's Resources.Load(path) with no type returns whatever asset lives at the path;
			// this stub instead guesses the type from how the caller uses the result, and
			// otherwise picks a text asset when a matching file exists or a GameObject when none
			// does.
			if (wanted == null || wanted == typeof(Object)) wanted = TextFile(path) != null ? typeof(TextAsset) : typeof(GameObject);
			return Load(path, wanted);
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			if (type == typeof(Object)) type = TextFile(path) != null ? typeof(TextAsset) : typeof(GameObject);
			if (type == typeof(Texture)) type = typeof(Texture2D);
			string key = path + "|" + type.FullName;
			Object o;
			if (s_Cache.TryGetValue(key, out o) && !o.m_Destroyed) return o;
			o = Make(path, type);
			if ((object)o != null) s_Cache[key] = o;
			return o;
		}

		/// <summary>
		/// Always empty, unlike Unity, which returns every asset under the folder.
		/// </summary>
		public static Object[] LoadAll(string path) { return new Object[0]; }
		public static Object[] LoadAll(string path, Type systemTypeInstance) { return new Object[0]; }
		/// <summary>
		/// Frees nothing and reports itself finished at once, unlike Unity, which unloads unused
		/// assets over time.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_IsDone = true;
			op.m_Progress = 1f;
			return op;
		}

		internal static string TextFile(string path)
		{
			string root = EngineHost.ResourcesPath ?? "";
			foreach (string ext in s_TextExtensions)
			{
				string f = Path.Combine(root, path + ext);
				if (File.Exists(f)) return f;
			}
			// Unity's resource names are not case-sensitive
			foreach (string ext in s_TextExtensions)
			{
				string f = FindIgnoringCase(root, path + ext);
				if (f != null) return f;
			}
			return null;
		}

		static string FindIgnoringCase(string root, string relative)
		{
			string dir = root;
			string[] parts = relative.Split('/', '\\');
			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i].Length == 0) continue;
				if (!Directory.Exists(dir)) return null;
				string found = null;
				foreach (string e in (i == parts.Length - 1 ? Directory.GetFiles(dir) : Directory.GetDirectories(dir)))
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
				if (found == null) return null;
				dir = found;
			}
			return File.Exists(dir) ? dir : null;
		}

		static string ShortName(string path)
		{
			int i = path.LastIndexOf('/');
			return i < 0 ? path : path.Substring(i + 1);
		}

		static Object Make(string path, Type type)
		{
			string name = ShortName(path);
			if (type == typeof(TextAsset))
			{
				string f = TextFile(path);
				if (f == null) return null;
				TextAsset t = new TextAsset(File.ReadAllBytes(f));
				t.m_Name = name;
				return t;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// A prefab or component path with no asset still yields a blank placeholder
				// object, where Unity would return null.
				GameObject go = new GameObject(name, true);
				go.m_Placeholder = true;
				if (EngineHost.PrefabBuilder != null)
				{
					bool was = EngineHost.s_BuildingAsset;
					EngineHost.s_BuildingAsset = true;
					try { EngineHost.PrefabBuilder(path, go); }
					catch (Exception e) { EngineHost.Report(e, "EngineHost.PrefabBuilder " + path); }
					finally { EngineHost.s_BuildingAsset = was; }
				}
				if (type == typeof(GameObject)) return go;
				return EngineHost.CanAdd(type) ? go.AddComponent(type) : null;
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.m_Name = name;
			return o;
		}

		// Resources.Load(path) with no type: the type the caller asks for is the one its code casts the result to
		// (`as T` / `(T)`), or a prefab when the result goes straight into Instantiate. A method that only passes
		// the result on (`return Resources.Load(x);`) hands the question to its own caller.
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Type CallerWants()
		{
			StackTrace trace = new StackTrace(1, false);
			MethodBase target = trace.GetFrame(0).GetMethod();  // Resources.Load(string)
			for (int k = 1; k < trace.FrameCount && k < 5; k++)
			{
				StackFrame frame = trace.GetFrame(k);
				Type t;
				int r = Inspect(frame, target, out t);
				if (r == 1) return t;
				if (r != 2) return null;
				target = frame.GetMethod();
			}
			return null;
		}

		// 1: the call's result is cast to / used as type t; 2: the result is returned as it is; 0: unknown
		static int Inspect(StackFrame frame, MethodBase target, out Type t)
		{
			t = null;
			MethodBase caller = frame.GetMethod();
			int offset = frame.GetILOffset();
			if (caller == null || offset < 0) return 0;
			MethodBody body = caller.GetMethodBody();
			if (body == null) return 0;
			byte[] il = body.GetILAsByteArray();
			Module module = caller.Module;
			Type[] typeArgs = caller.DeclaringType != null && caller.DeclaringType.IsGenericType ? caller.DeclaringType.GetGenericArguments() : null;
			Type[] methodArgs = caller.IsGenericMethod ? caller.GetGenericArguments() : null;
			for (int i = Math.Max(0, offset - 8); i + 5 <= il.Length && i <= offset + 16; i++)
			{
				if (il[i] != 0x28 && il[i] != 0x6F) continue;
				MethodBase called;
				try { called = module.ResolveMethod(BitConverter.ToInt32(il, i + 1), typeArgs, methodArgs); }
				catch (Exception) { continue; }
				if (called == null || called.MetadataToken != target.MetadataToken || called.Module != target.Module) continue;
				int j = i + 5;
				while (j < il.Length)
				{
					byte op = il[j];
					if (op == 0x00 || (op >= 0x06 && op <= 0x0D)) { j++; continue; }        // nop, ldloc.N, stloc.N
					if (op == 0x11 || op == 0x13 || op == 0x2B) { j += 2; continue; }        // ldloc.s, stloc.s, br.s
					break;
				}
				if (j >= il.Length) return 0;
				if (il[j] == 0x2A) return 2;                                                 // ret
				if (j + 5 > il.Length) return 0;
				if (il[j] == 0x75 || il[j] == 0x74)                                          // isinst, castclass
				{
					t = module.ResolveType(BitConverter.ToInt32(il, j + 1), typeArgs, methodArgs);
					return 1;
				}
				if (il[j] == 0x28 || il[j] == 0x6F)
				{
					MethodBase next = module.ResolveMethod(BitConverter.ToInt32(il, j + 1), typeArgs, methodArgs);
					if (next != null && next.Name == "Instantiate") { t = typeof(GameObject); return 1; }
				}
				return 0;
			}
			return 0;
		}
	}

	public class TextAsset : Object
	{
		byte[] m_Bytes;
		public TextAsset() { m_Bytes = new byte[0]; }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public byte[] bytes { get { return m_Bytes; } }
		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
		public override string ToString() { return text; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34 }

	public class Texture : Object
	{
		internal int m_Width = 1, m_Height = 1;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		TextureFormat m_Format = TextureFormat.RGBA32;

		internal Texture2D() : this(1, 1) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width; m_Height = height; m_Format = format;
			m_Pixels = new Color[Math.Max(0, width * height)];
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
		}
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }

		public TextureFormat format { get { return m_Format; } }

		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_Width - 0.5f, fy = v * m_Height - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.Lerp(a, b, ty);
		}
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		/// <summary>
		/// The mip level is ignored and the full-size pixels are returned; Unity returns that
		/// level's pixels.
		/// </summary>
		public Color[] GetPixels(int miplevel) { return GetPixels(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors) { SetPixels(colors, 0); }
		public void SetPixels(Color[] colors, int miplevel)
		{
			Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					if (j * blockWidth + i < colors.Length) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel) { SetPixels(x, y, blockWidth, blockHeight, colors); }
		/// <summary>
		/// Does nothing, unlike Unity, which uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		internal Shader() { }
		public static Shader Find(string name)
		{
			Shader s;
			// An unknown name creates and caches a new shader, unlike Unity, which returns null
			// for a shader it cannot find.
			if (!s_Shaders.TryGetValue(name, out s)) { s = new Shader(); s.m_Name = name; s_Shaders[name] = s; }
			return s;
		}
	}

	public class Material : Object
	{
		Shader m_Shader;
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		internal Material() { m_Shader = Shader.Find("Diffuse"); }
		public Material(Shader shader) { m_Shader = shader; }
		public Material(Material source) { CopyFrom(source); m_Name = source.m_Name; }
		/// <summary>
		/// The shader source text is ignored and Diffuse is used, unlike Unity, which builds the
		/// material from that source.
		/// </summary>
		public Material(string contents) { m_Shader = Shader.Find("Diffuse"); }

		void CopyFrom(Material source)
		{
			m_Shader = source.m_Shader;
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
			m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
			m_Scales = new Dictionary<string, Vector2>(source.m_Scales);
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Floats = new Dictionary<string, float>(source.m_Floats);
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Scales[propertyName] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return m_Scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
		public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
	}

	public class Mesh : Object
	{
		public Mesh() { }
		public void RecalculateBounds() { }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip reports one second, whereas Unity reports the clip's real length.
		/// </summary>
		internal float m_Length = 1f;
		internal AudioClip() { }
		public float length { get { return m_Length; } }
	}

	public class AnimationClip : Object
	{
		// the sources give no clip lengths: a blank clip's placeholder, longer than the 0.5 s after
		// which the scripts await the batter's take and ball-four motions (HDLHitScene.CalcBall), and
		// a fielder's catch motions cover the ball's coming; the start program's tables give the
		// batter's swing, judged as it ends against the pitch, a shorter one
		internal float m_Length = 0.6f;
		public AnimationClip() { }
		public float length { get { return m_Length; } }
	}

	public class Sprite : Object
	{
		internal Sprite() { }
		public Rect rect;
		public Texture2D texture;
	}

	public class AssetBundle : Object
	{
		internal AssetBundle() { }
		public Object mainAsset { get { return null; } }
		/// <summary>
		/// Returns an empty bundle whether or not the file exists, unlike Unity, which returns null
		/// when it cannot load one.
		/// </summary>
		public static AssetBundle CreateFromFile(string path) { return new AssetBundle(); }
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest();
			r.m_Bundle = new AssetBundle();
			r.m_IsDone = true;
			r.m_Progress = 1f;
			return r;
		}
		/// <summary>
		/// This stub's bundles hold nothing, so every lookup finds nothing and every load gives
		/// null or an empty array.
		/// </summary>
		public bool Contains(string name) { return false; }
		public Object Load(string name) { return null; }
		public Object Load(string name, Type type) { return null; }
		public T Load<T>(string name) where T : Object { return null; }
		public Object[] LoadAll() { return new Object[0]; }
		public Object[] LoadAll(Type type) { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;
		public AssetBundle assetBundle { get { return m_Bundle; } }
	}

	// WWW: file paths (and file:// URLs) are read from disk; there is no network, so http(s) reports an error.
	public class WWW : IDisposable
	{
		string m_Url;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url) { m_Url = url; Fetch(); }

		void Fetch()
		{
			string u = m_Url ?? "";
			// Unity would make the request over the network; here any http or https address fails
			// at once with this error.
			if (u.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || u.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				m_Error = "Could not resolve host: no network";
				return;
			}
			string path = u.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? u.Substring(7) : u;
			if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
			if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
			else m_Error = "Couldn't open file " + path;
		}

		public string url { get { return m_Url; } }
		/// <summary>
		/// The constructor reads synchronously, so the request is always done; Unity's completes
		/// asynchronously.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		public AssetBundle assetBundle { get { return m_Bytes == null ? null : new AssetBundle(); } }
		/// <summary>
		/// Always a new blank 1x1 texture, ignoring the downloaded bytes, which Unity would decode
		/// as an image.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(1, 1); } }

		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		/// <summary>
		/// The version is ignored and nothing is cached, unlike Unity's cached download.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public void Dispose() { }
	}

}
