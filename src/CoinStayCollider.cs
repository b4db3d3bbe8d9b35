using UnityEngine;

public class CoinStayCollider : MonoBehaviour {

	private bool isStay;
	private float temp = 1f;
	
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
				temp = 1f;
			}else{
				temp = 0.7f;
			}
			if (other.transform.position.x > 0f) {
				other.transform.position-=new Vector3(-0.01f*temp,0f,0.015f *temp);
			}else{
				other.transform.position-= new Vector3(0.01f *temp,0f,0.015f*temp);
			}
		}

		
		
	}
}
