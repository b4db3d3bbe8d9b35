using UnityEngine;
using System.Collections.Generic;

// The platform tagged shakePanel: a shake makes the objects lying on it jump, higher with a higher gear.
public class ShakePlatform : MonoBehaviour
{
    private int mTimes;
    private int mGears;

    public void ShakePanel(int times, int gears)
    {
        mTimes = times;
        mGears = gears;
        Shake();
    }

    void Shake()
    {
        foreach (GameObject go in new List<GameObject>(StaticData.canJumpObjectList))
        {
            if (go != null && go.activeInHierarchy) go.transform.position += Vector3.up * 0.3f * mGears;
        }
        mTimes--;
        if (mTimes > 0) Invoke("Shake", 0.3f);
        else StaticData.is_Shakeperiod = false;
    }
}
