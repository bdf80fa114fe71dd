/*
 * Accumulates the real time spent between paired Start and Stop calls and counts how many times
 * Start was called.
 */
using UnityEngine;

class ProfilerRecording {
	int count;
	float startTime;
	float accumulatedTime;
	bool  started;
	public string id;
	
	public ProfilerRecording (string id) {
		this.id = id;
	}
	
	/// <summary>
	/// Starting again while started routes to BalanceError, counts again and restarts timing, so
	/// the first interval is discarded.
	/// </summary>
	public void Start () {
		if (started) {
			BalanceError();
		}
		count++;
		started = true;
		startTime = Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Example: Start at 1.0 s and Stop at 1.25 s add 0.25 to Seconds.
	/// </summary>
	public void Stop () {
		float now = Time.realtimeSinceStartup;		
		if (!started) {
			BalanceError();
		}
		started = false;
		float interval = now - startTime;
		accumulatedTime += interval;
	}
	
	public void Reset () {
		accumulatedTime = 0.0f;
		count = 0;
		started = false;
	}
	
	void BalanceError () {
	}
	
	public float Seconds {
		get { return accumulatedTime; }
	}
	
	public int Count {
		get { return count; }
	}
}
