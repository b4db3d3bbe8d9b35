/*
 * Spawns a fresh copy of the assigned particle effect at this object's position, keeps the
 * effect's own rotation, plays it, and gives the attached AutoDestory fLifeTime as its LifeTime.
 */
using UnityEngine;

public class EffectPlayer:MonoBehaviour
{

	public ParticleSystem effectSystem;

	public float fLifeTime = 1f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void PlayEffect()
	{
		// With no effect assigned, nothing spawns.
		if (effectSystem) {
			GameObject go = effectSystem.gameObject;
			GameObject newGO = GameObject.Instantiate (go,this.transform.position,go.transform.rotation) as GameObject;
			AutoDestory ad = newGO.AddComponent<AutoDestory> ();
			ad.LifeTime = this.fLifeTime;
			ParticleSystem ps = newGO.GetComponent<ParticleSystem> ();
			ps.Play ();
		}
	}


}
