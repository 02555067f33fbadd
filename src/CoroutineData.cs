/*
 * Holds a timed span; shrinks duration by time elapsed since startTime.
 */
using UnityEngine;

public class CoroutineData
{
	public float startTime;
	public float duration;
	
	public CoroutineData ()
	{
		this.startTime = 0;
		this.duration = 0;
	}
	
	public void calcuateNewDuration ()
	{
		this.duration = (this.duration - (Time.time - this.startTime));
	}
}
