/*
 * Places a pooled object handed back by MyPool at a stored position, lying flat, then sets its
 * Rigidbody mass by kind and plays a drop sound chosen by its tag. The Rigidbody is kinematic
 * while the object is moved and rotated. It goes back to dynamic before the sounds, so physics
 * starts again from the new pose.
 */
using UnityEngine;

public class LoadCallback : MyPool.IGetAssetListener
{
    public Vector3 pos;

    public LoadCallback(Vector3 _pos)
    {
        pos = _pos;
    }

    public void Succeed(GameObject go) {
        Rigidbody rigidAsset = go.GetComponent<Rigidbody>();
        rigidAsset.isKinematic = true;
        go.SetActive(true);
        go.transform.position = pos;
        go.transform.localEulerAngles = new Vector3(270, 0, 0);

        // Objects named "Coin_1" get mass 100 and are also added to
        // StaticData.currentToltalCoinList. Basket.CreateCoin picks from that list when it swaps a
        // coin for a bigger one.
        if (go.name.CompareTo("Coin_1") == 0)//白银的只执行一次
        {
            StaticData.currentToltalCoinList.Add(go);
            rigidAsset.mass = 100f;
        }
        else if (go.CompareTag(ObjectName.CoinTag) || go.CompareTag(ObjectName.MagicCoinTag))//非白银的质量
        {
            rigidAsset.mass = 200f;
        }
        rigidAsset.isKinematic = false;
        //添加个特殊金币的角度
        if (go.CompareTag("Cake") || go.CompareTag("Pebble"))
        {
            go.transform.localEulerAngles = new Vector3(270, 0, 0);
        }
        if (go.CompareTag("Cake") || go.CompareTag("meteorolite") || go.CompareTag("Inhale"))
        {
            AudioManager.Instance.PlayAudio(Audio_Type.Biscuit, go.transform.position, 1);
        }
        //鹅卵石
        if (go.CompareTag("Pebble"))
        {
            AudioManager.Instance.PlayAudio(Audio_Type.stoneFall, go.transform.position, 5);
        }
        //魔法币和金币
        if (go.CompareTag(ObjectName.MagicCoinTag) || go.CompareTag(ObjectName.CoinTag))
        {
            // The number after the first underscore in the name picks the sound. For "Coin_3" it
            // parses to 3, so the big drop plays; for "MagicCoin_1" it parses to 1, so the small
            // one plays.
            if (int.Parse(go.gameObject.name.Split('_')[1]) >= 2)
            {
                AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_big, go.transform.position, 0.6f);
            }
            else
            {
                AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_small, go.transform.position, 0.5f);
            }
        }

    }

    public void Failure() {
    }
}
