/*
 * After touching an object tagged "basket", this object slides 0.05 units along -Z every 0.05
 * seconds until it is disabled, and it skips this while StaticData.isMaxCreate is set.
 */
using UnityEngine;

public class Cake : MonoBehaviour 
{
    private GameObject mGameObject;
	void Start ()
    {
        mGameObject = gameObject;
	}

    void OnCollisionEnter(Collision col) 
    {
        if (StaticData.isMaxCreate)
            return;
        if (col.gameObject.CompareTag("basket"))
        {
            // Cancelling first keeps repeated basket hits from stacking several repeats, which
            // would multiply the speed.
            CancelInvoke("IsStay");
            InvokeRepeating("IsStay", 0.05f, 0.05f);
        }
    }

    void IsStay() 
    {
        mGameObject.transform.position -= Vector3.forward * 0.05f;
    }

    void OnDisable() 
    {

        CancelInvoke("IsStay");
    }
}
