using UnityEngine;

public abstract class BaseAnimation : MonoBehaviour
{
	private float _duration;
	private float _elapsed;
	private bool _running;

	protected float Progress
	{
		get { return _elapsed / _duration; }
	}

	protected void StartAnimation(float seconds)
	{
		_duration = seconds;
		_running = true;
	}

	protected void StopAnimation()
	{
		_running = false;
	}

	protected void ResetAnimation()
	{
		_elapsed = 0;
	}

	protected abstract void UpdateValues();

	// Starts the next cycle from 0.
	protected virtual void onRestart()
	{
		_elapsed = 0;
	}

	private void Update()
	{
		if (!_running)
			return;

		_elapsed += Time.deltaTime;
		if (_elapsed >= _duration)
		{
			// Progress 1 is shown before the next cycle starts.
			_elapsed = _duration;
			UpdateValues();
			onRestart();
		}
		else
		{
			UpdateValues();
		}
	}
}
