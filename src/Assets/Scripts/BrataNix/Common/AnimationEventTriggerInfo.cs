/*
 * Records, per event name, how far the animation named by AnimationName had played when that event
 * fired, and answers later queries about those records.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationEventTriggerInfo : MonoBehaviour
{

	private Dictionary<string,float> dictEventProgress =  new Dictionary<string, float> ();
	public string AnimationName;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void TriggerEvent (string eventname)
	{
		Animation mationPlay = GetComponent<Animation> ();
		AnimationState mstate = mationPlay [AnimationName];
		// A repeated event overwrites its earlier value, so only the latest firing is kept.
		dictEventProgress [eventname] = mstate.normalizedTime;
	}

	public float GetEventProgress (string eventname)
	{
		// An event that never fired reads as 0, the same as one fired at the clip's start;
		// IsEventTriggered tells the two apart.
		float ret = 0;
		if (dictEventProgress.ContainsKey (eventname)) {
			ret = dictEventProgress [eventname];
		}
		return ret;
	}

	public bool IsEventTriggered (string eventname)
	{
		return dictEventProgress.ContainsKey (eventname);
	}
}
