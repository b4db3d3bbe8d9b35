using UnityEngine;

public class Basket_Stay : MonoBehaviour
{
    private GameObject go;

    void IsStay()
    {
        go.transform.position -= Vector3.forward * 0.02f;
    }

    void OnCollisionEnter(Collision col)//进入碰撞
    {
        if (PlayerPrefs.GetInt("playerGuide") != 1)
        {
            return;
        }
        if (col.gameObject.CompareTag(ObjectName.CoinTag) || col.gameObject.CompareTag(ObjectName.MagicCoinTag) ||
            col.gameObject.CompareTag("Cake") || col.gameObject.CompareTag("meteorolite") ||
            col.gameObject.CompareTag("Inhale") || col.gameObject.CompareTag("Pebble"))
        {
            go = col.gameObject;
            InvokeRepeating("IsStay", 0.05f, 0.05f);
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (col.gameObject == go)
        {
            CancelInvoke("IsStay");
        }
    }
}
