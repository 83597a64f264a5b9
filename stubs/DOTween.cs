// A small working replacement for the DOTween tweening library, written from what the game calls.
// Tweens step with the stand-in engine's frames: each reads its start value when its delay ends,
// eases, sets the value every frame, lands on the end value and then calls its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { OutQuad, InBack, OutBack }

	public static class DOTween
	{
		public static float defaultEaseOvershootOrAmplitude = 1.70158f;
		internal static List<Tween> tweens = new List<Tween>();

		internal static void Step(float deltaTime)
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (tweens.Contains(tween)) tween.Step(deltaTime);
			}
		}
	}

	public class Tween
	{
		internal object target;
		float duration, delay, elapsed;
		Ease ease;
		Action onComplete;
		Func<Action<float>> begin;
		Action<float> set;

		/// <summary>begin reads the start value and gives back what sets the value at an eased 0..1.</summary>
		internal Tween(object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			DOTween.tweens.Add(this);
		}

		public Tween SetDelay(float delay) { this.delay = delay; return this; }

		public Tween SetEase(Ease ease) { this.ease = ease; return this; }

		public Tween OnComplete(Action action) { onComplete = action; return this; }

		/// <summary>With complete, it jumps to the end value and calls OnComplete.</summary>
		public void Kill(bool complete = false)
		{
			if (DOTween.tweens.Remove(this) && complete) Finish();
		}

		internal void Step(float deltaTime)
		{
			elapsed += deltaTime;
			if (elapsed < delay) return;
			if (set == null) set = begin();
			float played = elapsed - delay;
			if (played >= duration)
			{
				DOTween.tweens.Remove(this);
				Finish();
			}
			else set(Eased(played / duration));
		}

		void Finish()
		{
			if (set == null) set = begin();
			set(1);
			if (onComplete != null) onComplete();
		}

		float Eased(float t)
		{
			float s = DOTween.defaultEaseOvershootOrAmplitude;
			switch (ease)
			{
				case Ease.InBack: return t * t * ((s + 1) * t - s);
				case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
				default: return t * (2 - t);
			}
		}
	}

	public static class TweenShortcuts
	{
		public static Tween DOScale(this Transform t, Vector3 to, float duration)
		{
			return new Tween(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = Lerp(from, to, k); });
		}

		public static Tween DOLocalMove(this Transform t, Vector3 to, float duration)
		{
			return new Tween(t, duration, () => { Vector3 from = t.localPosition; return k => t.localPosition = Lerp(from, to, k); });
		}

		public static Tween DOLocalRotateQuaternion(this Transform t, Quaternion to, float duration)
		{
			return new Tween(t, duration, () => { Quaternion from = t.localRotation; return k => t.localRotation = Lerp(from, to, k); });
		}

		/// <summary>Goes out to the start plus punch and back to the start.</summary>
		public static Tween DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			return new Tween(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = k == 1 ? from : from + punch * (float)Math.Sin(Math.PI * k); });
		}

		public static void DOKill(this Transform t, bool complete)
		{
			foreach (Tween tween in DOTween.tweens.ToArray())
			{
				if (ReferenceEquals(tween.target, t)) tween.Kill(complete);
			}
		}

		public static Tween DOFade(this SpriteRenderer s, float to, float duration)
		{
			return new Tween(s, duration, () => { float from = s.color.a; return k => s.color.a = Lerp(from, to, k); });
		}

		public static Tween DOFade(this Text s, float to, float duration)
		{
			return new Tween(s, duration, () => { float from = s.color.a; return k => s.color.a = Lerp(from, to, k); });
		}

		public static Tween DOIntensity(this Light l, float to, float duration)
		{
			return new Tween(l, duration, () => { float from = l.intensity; return k => l.intensity = Lerp(from, to, k); });
		}

		static float Lerp(float a, float b, float k) { return k == 1 ? b : a + (b - a) * k; }

		static Vector3 Lerp(Vector3 a, Vector3 b, float k) { return k == 1 ? b : a + (b - a) * k; }

		static Quaternion Lerp(Quaternion a, Quaternion b, float k)
		{
			if (k == 1) return b;
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k, a.w + (b.w - a.w) * k);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}
}
