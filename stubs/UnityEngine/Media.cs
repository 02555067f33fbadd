// Stand-in for the Unity engine (UnityEngine): textures, materials, renderers, camera, light, audio and
// particles, holding their values only (nothing is drawn or heard).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps rendering and audio state as plain values. Materials store their properties in
	/// dictionaries, and a renderer hands out its own material copies on first read. The camera
	/// maps world points to screen pixels, and an audio source counts as playing by elapsed game
	/// time.
	/// </summary>
	public class Texture : Object
	{
		public Texture() { name = ""; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() { name = ""; }
		public Material(Material source)
		{
			name = source.name;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public float GetFloat(string property) { return floats.TryGetValue(property, out float f) ? f : 0f; }
		public void SetFloat(string property, float value) { floats[property] = value; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : new Color(0f, 0f, 0f, 0f); }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Texture GetTexture(string property) { return textures.TryGetValue(property, out Texture t) ? t : null; }
		public void SetTexture(string property, Texture value) { textures[property] = value; }
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		Material[] own;

		public bool enabled { get; set; } = true;

		// As in the engine, reading materials gives this renderer its own copies of the shared ones.
		public Material[] materials
		{
			get
			{
				if (own == null)
				{
					own = new Material[shared.Length];
					for (int i = 0; i < own.Length; i++) own[i] = shared[i] == null ? null : new Material(shared[i]) { name = shared[i].name + " (Instance)" };
				}
				return own;
			}
			set { shared = own = value; }
		}

		internal override void Cloned() { shared = own ?? shared; own = null; }
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.scene)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Pixels from the bottom left of the screen; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float w = Screen.width * rect.width, h = Screen.height * rect.height, sx, sy;
			if (orthographic) { sx = p.x / (orthographicSize * w / h); sy = p.y / orthographicSize; }
			else
			{
				float k = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z;
				sx = p.x / (k * w / h);
				sy = p.y / k;
			}
			return new Vector3(Screen.width * rect.x + (sx + 1f) * 0.5f * w, Screen.height * rect.y + (sy + 1f) * 0.5f * h, p.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public class AudioClip : Object
	{
		public AudioClip() { name = ""; }
		public AudioClip(float length) : this("", length) { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; set; }
	}

	// Playing lasts the clip's length (for ever when looping).
	public class AudioSource : Behaviour
	{
		bool playing;
		double startTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get { return playing && clip != null && (loop || Time.now - startTime < clip.length); } }

		public void Play() { playing = true; startTime = Time.now; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { }
	}
}
