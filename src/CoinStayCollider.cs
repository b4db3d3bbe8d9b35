/*
 * While an object named Coin_1 stays in the trigger and the StaticData flags and frame rate allow,
 * nudges it toward negative z and away from x = 0 on every trigger-stay call.
 */
using UnityEngine;

public class CoinStayCollider : MonoBehaviour {

	private bool isStay;
	private float speedFactor = 1f;
	
	void Awake(){
	}

	void IsStay(){
		isStay = true;
	}
	void OnTriggerStay(Collider other){
		if (StaticData.isMaxCreate) {
			return;
		}
		if (!StaticData.isCanStartGame) {
			return;
		}
		if (Application.targetFrameRate <= 20) {
			return;
		}
		if (other.name.CompareTo("Coin_1") == 0 && StaticData.isCanMoveCoin) {
			if (other.transform.position.z > 2f) {
				// Beyond z 2 the full step applies; closer in, steps shrink to 70%, for example
				// 0.0105 instead of 0.015 in z.
				speedFactor = 1f;
			}else{
				speedFactor = 0.7f;
			}
			if (other.transform.position.x > 0f) {
				other.transform.position-=new Vector3(-0.01f*speedFactor,0f,0.015f *speedFactor);
			}else{
				other.transform.position-= new Vector3(0.01f *speedFactor,0f,0.015f*speedFactor);
			}
		}

		
		
	}
}
