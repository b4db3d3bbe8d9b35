/*
 * Destroys its GameObject once more than LifeTime seconds of level time have passed since Start.
 */
using UnityEngine;

public class AutoDestory : MonoBehaviour 
{
	public float LifeTime;
	private float startTime;
	void Start()
	{
		startTime = Time.timeSinceLevelLoad; 
	}
	void Update()
	{
		if (Time.timeSinceLevelLoad - startTime > LifeTime)
		{
			Destroy(gameObject);
		}
	}
}
