// Stands in for the Unity engine: AudioSource, Animation and AnimationState. Nothing is heard or
// animated; a sound plays for its clip's length and an animation state for its length (0.6 s for blank clips) in game time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		float m_StartTime = -1f;
		float m_PausedAt = -1f;

		internal override void OnPlaceholder() { clip = new AudioClip(); clip.m_Name = gameObject.name; }

		public bool isPlaying
		{
			get
			{
				if (m_StartTime < 0f || m_PausedAt >= 0f) return false;
				if (loop) return true;
				float len = (object)clip == null ? 0f : clip.length;
				return Time.time - m_StartTime < len;
			}
		}
		public float time
		{
			get { if (m_StartTime < 0f) return 0f; float t = (m_PausedAt >= 0f ? m_PausedAt : Time.time) - m_StartTime; float len = (object)clip == null ? 0f : clip.length; return loop && len > 0f ? t % len : Math.Min(t, len); }
			set { m_StartTime = Time.time - value; }
		}
		public void Play() { m_StartTime = Time.time; m_PausedAt = -1f; }
		public void Stop() { m_StartTime = -1f; m_PausedAt = -1f; }
		public void Pause() { if (m_StartTime >= 0f && m_PausedAt < 0f) m_PausedAt = Time.time; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public sealed class AnimationState
	{
		internal Animation m_Animation;
		internal string m_Name;
		internal AnimationClip m_Clip;
		internal bool m_Enabled;
		internal float m_Time;
		internal float m_Speed = 1f;
		internal float m_LastSync;
		internal WrapMode m_WrapMode;

		public string name { get { return m_Name; } set { m_Name = value; } }
		public AnimationClip clip { get { return m_Clip; } }
		public float length { get { return (object)m_Clip == null ? 1f : m_Clip.length; } }
		public bool enabled { get { m_Animation.Sync(); return m_Enabled; } set { m_Animation.Sync(); m_Enabled = value; } }
		public float time { get { m_Animation.Sync(); return m_Time; } set { m_Animation.Sync(); m_Time = value; } }
		public float speed { get { return m_Speed; } set { m_Animation.Sync(); m_Speed = value; } }
		public float weight = 1f;
		public int layer;
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

		internal WrapMode EffectiveWrap { get { return m_WrapMode != WrapMode.Default ? m_WrapMode : m_Animation.wrapMode; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		List<string> m_Queue = new List<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public bool animatePhysics;
		float m_LastSync;

		internal override void OnCloned()
		{
			List<AnimationState> old = m_States;
			m_States = new List<AnimationState>();
			foreach (AnimationState s in old)
			{
				AnimationState n = State(s.m_Name, s.m_Clip);
				n.m_Speed = s.m_Speed; n.m_WrapMode = s.m_WrapMode; n.weight = s.weight; n.layer = s.layer;
			}
			m_Queue = new List<string>();
		}

		AnimationState State(string name, AnimationClip c)
		{
			foreach (AnimationState s in m_States) if (s.m_Name == name) return s;
			AnimationState st = new AnimationState();
			st.m_Animation = this;
			st.m_Name = name;
			if ((object)c == null)
			{
				c = new AnimationClip();
				c.m_Name = name;
			}
			st.m_Clip = c;
			m_States.Add(st);
			return st;
		}

		// advances the playing states to the current game time
		internal void Sync()
		{
			float now = Time.time;
			float dt = now - m_LastSync;
			m_LastSync = now;
			if (dt <= 0f) return;
			bool ended = false;
			foreach (AnimationState s in m_States)
			{
				if (!s.m_Enabled) continue;
				s.m_Time += dt * s.m_Speed;
				WrapMode w = s.EffectiveWrap;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) continue;
				if ((s.m_Speed >= 0f && s.m_Time >= s.length) || (s.m_Speed < 0f && s.m_Time <= 0f))
				{
					s.m_Enabled = false;
					s.m_Time = 0f;
					ended = true;
				}
			}
			if (ended && m_Queue.Count > 0 && !AnyPlaying())
			{
				string next = m_Queue[0];
				m_Queue.RemoveAt(0);
				Start(next);
			}
		}

		bool AnyPlaying()
		{
			foreach (AnimationState s in m_States) if (s.m_Enabled) return true;
			return false;
		}

		void Start(string name)
		{
			// Every state is stopped whatever its layer, unlike Unity's default play mode, which
			// stops only the states on the same layer.
			foreach (AnimationState s in m_States) s.m_Enabled = false;
			AnimationState st = State(name, null);
			st.m_Enabled = true;
			st.m_Time = st.m_Speed < 0f ? st.length : 0f;
		}

		/// <summary>
		/// Unlike Unity, where an unknown name gives null, any name here gives a state, and a blank
		/// clip is made for it if there was none.
		/// </summary>
		public AnimationState this[string name] { get { Sync(); return State(name, null); } }

		public bool isPlaying { get { Sync(); return AnyPlaying(); } }
		public bool IsPlaying(string name)
		{
			Sync();
			foreach (AnimationState s in m_States) if (s.m_Name == name) return s.m_Enabled;
			return false;
		}

		public bool Play() { return Play((object)clip != null ? clip.name : (m_States.Count > 0 ? m_States[0].m_Name : null)); }
		public bool Play(string animation) { if (animation == null) return false; Sync(); m_Queue.Clear(); Start(animation); return true; }
		/// <summary>
		/// The fade length is ignored and the animation starts at once, unlike Unity, which blends
		/// the states' weights over the fade length.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public AnimationState PlayQueued(string animation)
		{
			Sync();
			if (!AnyPlaying()) Start(animation);
			else m_Queue.Add(animation);
			return State(animation, null);
		}
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }

		public void Stop() { Sync(); m_Queue.Clear(); foreach (AnimationState s in m_States) { s.m_Enabled = false; s.m_Time = 0f; } }
		public void Stop(string name) { Sync(); foreach (AnimationState s in m_States) if (s.m_Name == name) { s.m_Enabled = false; s.m_Time = 0f; } }
		/// <summary>
		/// Does nothing, unlike Unity, which applies the current state of the animations to the
		/// object.
		/// </summary>
		public void Sample() { }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState st = State(newName, clip);
			st.m_Clip = clip;
		}
		public int GetClipCount() { return m_States.Count; }
		public AnimationClip GetClip(string name)
		{
			foreach (AnimationState s in m_States) if (s.m_Name == name) return s.m_Clip;
			// Unlike Unity, where an unknown name gives null, a blank clip is made and kept under
			// that name.
			return State(name, null).m_Clip;
		}

		public IEnumerator GetEnumerator() { Sync(); return m_States.ToArray().GetEnumerator(); }
	}
}
