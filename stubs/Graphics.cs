// Stand-in of the Unity engine (3.x scripting API) for running the game's scripts outside Unity; this is not the real engine.
// Nothing is drawn or heard: GUI elements show up in Host.ScreenText, sounds in the log.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		/// <summary>
		/// This returns the shared material itself; in Unity, renderer.material makes a copy for
		/// this renderer on first use, so edits here reach every renderer that shares it.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		/// <summary>
		/// The bounds here are an unrotated box at the position, sized by lossyScale; Unity builds
		/// them from the rendered mesh in world space.
		/// </summary>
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
		/// <summary>
		/// This returns the shared mesh itself; Unity's MeshFilter.mesh copies the mesh on first
		/// access.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The aspect is fixed at 800 by 480; in Unity it follows the screen or viewport unless it
		/// is set.
		/// </summary>
		public float aspect = 800f / 480f;
	}

	public class LensFlare : Behaviour { public float brightness = 1; public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		// plays from the start, and again when its object is activated, as playOnAwake does
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; } = true;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
		internal override void Cloned() => material = new Material(material);
	}

	public class AnimationEvent
	{
		public float time, floatParameter;
		public string functionName, stringParameter;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length;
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
		internal bool fresh;
		public float length => clip != null ? clip.length : 0;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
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
			// Play here stops every state; by default Unity stops only animations in the same
			// layer.
			Stop();
			s.enabled = true;
			s.fresh = true;
			s.weight = 1;
			return true;
		}

		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool isPlaying => states.Exists(s => s.enabled);
		// Writes the enabled states' current frame; the stand-in keeps no poses, so nothing is written.
		public void Sample() { }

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
		public bool loop, playOnAwake = true;

		public void Play()
		{
			if (clip == null) return;
			Host.Log("sound: " + clip.name);
		}
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Log("sound: " + clip.name); }
		public void PlayOneShot(AudioClip clip, float volume)
		{
			if (clip != null) Host.Log("sound: " + clip.name + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}
}
