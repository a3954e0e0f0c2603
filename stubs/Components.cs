// Stand-in for Unity's engine (UnityEngine): built-in components, assets (blank placeholders
// with a name), PlayerPrefs kept in a file, Resources, the log and the Android helpers.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public enum PlayMode { StopAll }

	public class Animation : Behaviour
	{
		public string playing;

		/// <summary>
		/// Play and CrossFade only record the name and ignore mode and fadeLength, whereas Unity
		/// blends into the animation over fadeLength.
		/// </summary>
		public void Play(string animation, PlayMode mode)
		{
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			playing = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip playing;

		public bool isPlaying { get { return playing != null; } }

		public void Play()
		{
			playing = clip;
		}

		public void Stop()
		{
			playing = null;
		}

		/// <summary>
		/// Here a one-shot replaces playing and volumeScale is ignored, whereas in Unity a one-shot
		/// plays over the current clip at the given volume.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			playing = oneShot;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class AnimationClip : Object { }
	public class AudioClip : Object { }
	public class AndroidJavaObject { }
	public class AndroidJavaClass : AndroidJavaObject { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator()
		{
			Debug.Log("activity indicator started");
		}
	}

	public static class Resources
	{
		/// <summary>
		/// For any file found under Assets/Resources this returns a blank Texture2D, whatever the
		/// file's type, whereas Unity returns the loaded asset in its own type.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Assets", "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
			{
				return null;
			}
			return new Texture2D { name = path };
		}
	}

	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> prefs
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
					{
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return prefs.ContainsKey(key) ? int.Parse(prefs[key]) : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			return prefs.ContainsKey(key) ? prefs[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString();
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public struct Color
	{
		public static Color red, green, blue;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add(message == null ? "Null" : message.ToString());
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
