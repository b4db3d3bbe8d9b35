using UnityEngine;

// Drops a meteorite from the pool above the board when a meteorite item reaches the front, then ends the attack pose.
public class MeteoroliteManager : MonoBehaviour
{
    private static MeteoroliteManager mInstance;
    public static MeteoroliteManager Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        mInstance = this;
    }

    public void _createMeteorolite()
    {
        MyPool.GetObject(ObjectName.meteoroliteName, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6f), 6)));
        Invoke("EndAttack", 1f);
    }

    void EndAttack()
    {
        PlayerAnimator.Instance._playAttack(20);
    }
}
