using UnityEngine;

// Coin component: a coin that stays in the basket's destroy zone goes back to the pool after a moment.
public class Gold : MonoBehaviour
{
    // 1: entered the zone, 2: left it.
    public void waiteDestroy(int type)
    {
        if (type == 1) Invoke("ReturnToPool", 1f);
        else CancelInvoke("ReturnToPool");
    }

    void ReturnToPool()
    {
        MyPool.ReturnObject(gameObject);
    }

    // BasketCollider disables the collider; the coin needs it back when the pool hands it out again.
    void OnEnable()
    {
        MeshCollider meshCollider = GetComponent<MeshCollider>();
        if (meshCollider != null) meshCollider.enabled = true;
    }

    void OnDisable()
    {
        CancelInvoke("ReturnToPool");
    }
}
