// Stand-in for the DOTween package: sequences of local rotations, played one after another on the engine's frames.
using UnityEngine;
using System.Collections.Generic;

namespace DG.Tweening
{
	public static class DOTween
	{
		private static DOTweenComponent _runner;

		public static Sequence Sequence()
		{
			if (_runner == null)
			{
				GameObject runner = new GameObject("[DOTween]");
				_runner = runner.AddComponent<DOTweenComponent>();
				Object.DontDestroyOnLoad(runner);
			}

			Sequence sequence = new Sequence();
			_runner._sequences.Add(sequence);
			return sequence;
		}
	}

	// The hidden runner: advances every live sequence each frame.
	public class DOTweenComponent : MonoBehaviour
	{
		internal List<Sequence> _sequences = new List<Sequence>();

		void Update()
		{
			_sequences.RemoveAll(s => s.IsTargetDestroyed || !s.Advance(Time.deltaTime));
		}
	}

	public abstract class Tween
	{
		internal int _loops = 1;
	}

	public class Tweener : Tween
	{
		private Transform _target;
		private Vector3 _endValue;
		private float _duration;
		private bool _started;
		private Vector3 _start;
		private Vector3 _end;

		internal Tweener(Transform target, Vector3 endValue, float duration)
		{
			_target = target;
			_endValue = endValue;
			_duration = duration;
		}

		internal Transform Target { get { return _target; } }
		internal float Duration { get { return _duration; } }

		// Sets the rotation at a time of the run; the start is taken when the first run begins
		// and each axis turns the shortest way.
		internal void Goto(float time)
		{
			if (!_started)
			{
				_start = _target.localEulerAngles;
				_end = new Vector3(_start.x + Mathf.DeltaAngle(_start.x, _endValue.x),
					_start.y + Mathf.DeltaAngle(_start.y, _endValue.y),
					_start.z + Mathf.DeltaAngle(_start.z, _endValue.z));
				_started = true;
			}

			_target.localEulerAngles = time >= _duration ? _end : Vector3.Lerp(_start, _end, time / _duration);
		}
	}

	public class Sequence : Tween
	{
		private List<Tweener> _tweens = new List<Tweener>();
		private int _index;
		private float _time;
		private int _loopsDone;

		internal Sequence()
		{
		}

		public Sequence Append(Tween tween)
		{
			_tweens.Add((Tweener)tween);
			return this;
		}

		internal bool IsTargetDestroyed
		{
			get { return _tweens.Exists(t => t.Target == null); }
		}

		// Plays deltaTime more seconds; false once the last loop is done (-1 loops forever).
		internal bool Advance(float deltaTime)
		{
			_time += deltaTime;
			while (_index < _tweens.Count && _time >= _tweens[_index].Duration)
			{
				_time -= _tweens[_index].Duration;
				_tweens[_index].Goto(_tweens[_index].Duration);
				_index++;
				if (_index == _tweens.Count)
				{
					_loopsDone++;
					if (_loopsDone == _loops)
						return false;
					_index = 0;
				}
			}

			if (_index < _tweens.Count)
				_tweens[_index].Goto(_time);
			return true;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t._loops = loops;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, endValue, duration);
		}
	}
}
