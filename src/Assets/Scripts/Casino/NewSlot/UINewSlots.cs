using UnityEngine;

//新的转盘：改动太多构架完全换掉
//完全推倒重新写，因为简直无法修改。。。
public class UINewSlots : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
