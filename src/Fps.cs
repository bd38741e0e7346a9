/*
 * Counts frames on each Update and, after more than updateInterval real seconds, stores their
 * average rate in fps.
 */
using System;
using UnityEngine;
[Serializable]
public partial class Fps : MonoBehaviour
{
	public float updateInterval;
	private float lastInterval;
	private int frames;
	public float fps;
	public Fps()
	{
		updateInterval = 0.5f;
	}
	public virtual void Update()
	{
		Application.targetFrameRate = 60;
		frames++;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			// For example, 30 frames over about 0.5 seconds gives about 60.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}
	public virtual void Main()
	{
	}
}
