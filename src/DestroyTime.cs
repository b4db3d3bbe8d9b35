/*
 * Each time the object is enabled, waits time seconds, then returns it to MyPool and calls
 * PlayerAnimator.Instance._playAttack.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour 
{
	public float time=0.5f;
	void  OnEnable(){
		Invoke("waite",time);
	}
	void waite(){
		MyPool.ReturnObject(gameObject);
		PlayerAnimator.Instance._playAttack (21);
	}

}
