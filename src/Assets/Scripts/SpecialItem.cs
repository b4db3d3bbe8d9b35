/*
 * On creation, pushes nearby coin-tagged rigidbodies upward once, then destroys its own game
 * object after about one second.
 */
using UnityEngine;

public class SpecialItem : MonoBehaviour
{
    /// <summary>
    /// Seconds left before self-destruction, reduced by frame time in Update.
    /// </summary>
    private float mLife = 1.0f;

    void Awake()
    {
        Collider[] results = Physics.OverlapSphere(gameObject.transform.position, 1.2f);

        for (int i = 0; i < results.Length; ++i)
        {
            if (results[i].gameObject.CompareTag(ObjectName.CoinTag))
            {
                Rigidbody rb = results[i].gameObject.GetComponent<Rigidbody>();
                if (rb != null)
                {
                    rb.AddForce(Vector3.up * 80000);
                }
            }
        }
    }
    void Update ()
    {
        mLife -= Time.deltaTime;

	    // Using <= catches frames whose time step overshoots zero.
	    if ( mLife <= 0)
        {
            Destroy(gameObject);
        }
	}
}
