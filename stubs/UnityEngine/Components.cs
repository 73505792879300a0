// Stand-in of the Unity engine (not Unity's code): components and assets that only hold state (animation, audio, particles, renderers, materials, textures, sprites, text). Draws and sounds nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1f;
		public string name;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		// Name of the clip playing, null when stopped (for tests).
		public string playing;

		public AnimationClip clip { get; set; }
		public bool isPlaying { get { return playing != null; } }

		public bool Play()
		{
			if (clip == null)
				return false;
			return Play(clip.name ?? "");
		}

		/// <summary>
		/// An unknown name still plays and returns true here, because the indexer makes a state for
		/// it; Unity returns false when there is no such clip.
		/// </summary>
		public bool Play(string animation)
		{
			if (animation == null)
				return false;
			AnimationState s = this[animation];
			playing = s.name;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		/// <summary>
		/// An unknown name gets a new state that is kept, unlike Unity, which gives null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name)
						return s;
				AnimationState n = new AnimationState { name = name };
				states.Add(n);
				return n;
			}
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			if (clip != null && clip.name == name)
				return clip;
			if (!clips.TryGetValue(name, out c))
			{
				c = new AnimationClip { name = name };
				clips[name] = c;
			}
			return c;
		}

		public IEnumerator GetEnumerator()
		{
			return states.ToArray().GetEnumerator();
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get; private set; }
		// The clip of the last PlayOneShot (for tests).
		public AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public Texture mainTexture { get; set; }
		internal Renderer owner;
	}

	public class Renderer : Component
	{
		Material mat;

		public bool enabled { get; set; } = true;
		public Material material
		{
			get
			{
				// A copy made by Instantiate gets its own material on first use, like Unity's instanced materials.
				if (mat == null)
					mat = new Material { name = name, owner = this };
				else if (!ReferenceEquals(mat.owner, this))
					mat = new Material { name = mat.name, color = mat.color, mainTexture = mat.mainTexture, owner = this };
				return mat;
			}
			set
			{
				mat = value;
				if (value != null && ReferenceEquals(value.owner, null))
					value.owner = this;
			}
		}
		/// <summary>
		/// Goes through material, so reading it makes an instance copy just as material does,
		/// unlike Unity, where sharedMaterial never copies.
		/// </summary>
		public Material sharedMaterial
		{
			get { return material; }
			set { material = value; }
		}
		/// <summary>
		/// True while enabled and active, whatever the cameras see, unlike Unity, where it means
		/// some camera renders it.
		/// </summary>
		public bool isVisible
		{
			get { return enabled && (object)gameObject != null && gameObject.activeInHierarchy; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		readonly int w, h;

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
		}

		public override int width { get { return w; } }
		public override int height { get { return h; } }
	}

	public class Sprite : Object
	{
		public Rect rect { get; internal set; } = new Rect(0f, 0f, 100f, 100f);
		public Rect textureRect { get; internal set; } = new Rect(0f, 0f, 100f, 100f);

		// A blank placeholder sprite covering the given pixel rectangle (100x100 by default).
		internal static Sprite Create(Rect rect, string name = null)
		{
			return new Sprite { rect = rect, textureRect = rect, name = name };
		}

		internal static Sprite Create(string name)
		{
			return Create(new Rect(0f, 0f, 100f, 100f), name);
		}
	}

	public class GUISkin : Object
	{
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; }
	}
}
