/*
 * Keeps a per-frame delta time based on real time since startup, so Time.timeScale does not affect
 * it; other code reads it through the static deltaTime.
 */
using UnityEngine;

namespace Independent
{
	public class Timer : MonoSingletonPersistent<Timer>, ITimer 
	{
	    private const float _timeScale = 1.0f;
	    private static float _deltaTime;
	    private static float _timeAtLastFrame;


	    public static float deltaTime { get { return _deltaTime; } }


	    private void Update ()
	    {
	        float currentTime = Time.realtimeSinceStartup;
	        // On the first Update the previous time is still zero, so that delta equals all the
	        // time since startup.
	        _deltaTime = (currentTime - _timeAtLastFrame) * _timeScale;
	        _timeAtLastFrame = currentTime;
	    }
	}
}
