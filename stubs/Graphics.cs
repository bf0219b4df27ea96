// Stand-in of the Unity engine (3.x scripting API) for running the game's scripts outside Unity; this is not the real engine.
// Nothing is drawn or heard: GUI elements show up in Host.ScreenText, sounds in the log.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials
		{
			get { return sharedMaterial == null ? new Material[0] : new Material[] { sharedMaterial }; }
			set { sharedMaterial = value != null && value.Length > 0 ? value[0] : null; }
		}
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int vertexCount => vertices.Length;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Camera : Behaviour
	{
		public float aspect = 800f / 480f, fieldOfView = 60;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.scene) if (go.active) foreach (Component c in go.comps) if (c is Camera && ((Camera)c).enabled) return (Camera)c;
				return null;
			}
		}
	}

	public class LensFlare : Behaviour { public float brightness = 1; public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		// plays from the start, and again when its object is activated, as playOnAwake does
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; } = true;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Clear() { }
	}

	public class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) => this is GUITexture && ((GUITexture)this).GetScreenRect().Contains(screenPosition);
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public Font font;
		public int fontSize;
		internal override void Cloned() => material = new Material(material);
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent
	{
		public float time, floatParameter;
		public string functionName, stringParameter;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> eventList = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) => eventList.Add(e);
		public AnimationEvent[] events => eventList.ToArray();
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float weight, time, speed = 1;
		public WrapMode wrapMode;
		internal bool fresh;
		public float length => clip != null ? clip.length : 0;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationClip clip;
		internal List<AnimationState> states = new List<AnimationState>();
		internal bool autoDone;

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = this[newName];
			if (s == null) states.Add(s = new AnimationState { name = newName });
			s.clip = clip;
		}

		public AnimationState this[string name] => states.Find(s => s.name == name);
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

		public bool Play()
		{
			if (clip == null) return false;
			if (this[clip.name] == null) AddClip(clip, clip.name);
			return Play(clip.name);
		}

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			Stop();
			s.enabled = true;
			s.fresh = true;
			s.weight = 1;
			return true;
		}

		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool isPlaying => states.Exists(s => s.enabled);

		internal override void Cloned() => states = states.ConvertAll(s => s.Copy());

		// One frame of playback: time moves on, crossed events are sent, a state stops at its end.
		internal void Advance(float dt)
		{
			if (!autoDone) { autoDone = true; if (playAutomatically && clip != null && !isPlaying) Play(); }
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float from = s.time, to = s.time + dt * s.speed;
				if (to >= s.length - 1e-5f) to = s.length;
				bool first = s.fresh;
				s.fresh = false;
				s.time = to;
				if (s.clip != null)
					foreach (AnimationEvent e in s.clip.events)
						if ((e.time > from + 1e-5f || (first && e.time >= from)) && e.time <= to + 1e-5f && !destroyed)
							Host.Send(go, e.functionName, null, e);
				if (s.time >= s.length && s.time == to && s.enabled) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		bool playing;
		float startTime;
		public bool isPlaying => playing && clip != null && (loop || Time.time < startTime + clip.length / pitch);

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startTime = Time.time;
			Host.Log("sound: " + clip.name);
		}
		public void Stop() => playing = false;
		public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Log("sound: " + clip.name); }
		public void PlayOneShot(AudioClip clip, float volume)
		{
			if (clip != null) Host.Log("sound: " + clip.name + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}
}
