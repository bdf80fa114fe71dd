// Stands in for the Unity engine: AudioSource, AudioListener, Animation and AnimationState. Nothing is heard or
// animated; a sound plays for its clip's length and an animation state for its length (1 s for blank clips) in game time.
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
		public bool mute;
		public bool playOnAwake = true;
		public float panLevel = 1f;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public int priority = 128;
		float m_StartTime = -1f;
		float m_PausedAt = -1f;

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
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { m_StartTime = Time.time + delay; m_PausedAt = -1f; }
		public void Stop() { m_StartTime = -1f; m_PausedAt = -1f; }
		public void Pause() { if (m_StartTime >= 0f && m_PausedAt < 0f) m_PausedAt = Time.time; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

	public class TrackedReference
	{
		public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
		public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public static implicit operator bool(TrackedReference exists) { return (object)exists != null; }
	}

	public sealed class AnimationState : TrackedReference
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
		public float normalizedTime { get { return length == 0f ? 0f : time / length; } set { time = value * length; } }
		public float speed { get { return m_Speed; } set { m_Animation.Sync(); m_Speed = value; } }
		public float normalizedSpeed { get { return length == 0f ? 0f : speed / length; } set { speed = value * length; } }
		public float weight = 1f;
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }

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
		public AnimationCullingType cullingType;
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
			foreach (AnimationState s in m_States) s.m_Enabled = false;
			AnimationState st = State(name, null);
			st.m_Enabled = true;
			st.m_Time = st.m_Speed < 0f ? st.length : 0f;
		}

		public AnimationState this[string name] { get { Sync(); return State(name, null); } }

		public bool isPlaying { get { Sync(); return AnyPlaying(); } }
		public bool IsPlaying(string name)
		{
			Sync();
			foreach (AnimationState s in m_States) if (s.m_Name == name) return s.m_Enabled;
			return false;
		}

		public bool Play() { return Play((object)clip != null ? clip.name : (m_States.Count > 0 ? m_States[0].m_Name : null)); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { if (animation == null) return false; Sync(); m_Queue.Clear(); Start(animation); return true; }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
		public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
		public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			Sync();
			AnimationState st = State(animation, null);
			if (!st.m_Enabled) { st.m_Enabled = true; st.m_Time = 0f; }
			st.weight = targetWeight;
		}
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			Sync();
			if (queue == QueueMode.PlayNow || !AnyPlaying()) Start(animation);
			else m_Queue.Add(animation);
			return State(animation, null);
		}
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }

		public void Stop() { Sync(); m_Queue.Clear(); foreach (AnimationState s in m_States) { s.m_Enabled = false; s.m_Time = 0f; } }
		public void Stop(string name) { Sync(); foreach (AnimationState s in m_States) if (s.m_Name == name) { s.m_Enabled = false; s.m_Time = 0f; } }
		public void Rewind() { Sync(); foreach (AnimationState s in m_States) s.m_Time = 0f; }
		public void Rewind(string name) { Sync(); foreach (AnimationState s in m_States) if (s.m_Name == name) s.m_Time = 0f; }
		public void Sample() { }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState st = State(newName, clip);
			st.m_Clip = clip;
		}
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
		public void RemoveClip(string clipName) { m_States.RemoveAll(delegate(AnimationState s) { return s.m_Name == clipName; }); }
		public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(delegate(AnimationState s) { return s.m_Clip == clip; }); }
		public int GetClipCount() { return m_States.Count; }
		public AnimationClip GetClip(string name)
		{
			foreach (AnimationState s in m_States) if (s.m_Name == name) return s.m_Clip;
			return State(name, null).m_Clip;
		}

		public IEnumerator GetEnumerator() { Sync(); return m_States.ToArray().GetEnumerator(); }
	}
}
