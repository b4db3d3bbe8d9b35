/*
 * Persists game state in PlayerPrefs: single integers by key, plus a snapshot of tagged board
 * objects under "pos" written through PlayerPrefsX. Saving runs only while
 * StaticData.isCanStartGame is true, and loading only while it is false. Objects are respawned
 * through MyPool with LoadCallback, which places and activates each one. CreateCoinStart uses this
 * for a fixed opening layout, and CreateCoin for a single saved entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Standard_Assets;
public class SaveData : MonoBehaviour {

    private static SaveData mInstance;
    public static SaveData Instance { get { return mInstance; } }
    void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// 保存单独一条数据
    /// </summary>
    /// <param name="name">要保存的键名</param>
    /// <param name="value">要保存的数据</param>
    public void _saveData_one(string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
    }

    /// <summary>
    /// 得到数据（一次只能得到一个）
    /// </summary>
    public int getData(string name)
    {
        // A missing key reads as 0, so callers cannot tell an absent key from a stored 0.
        if (!PlayerPrefs.HasKey(name))
        {
            return 0;
        }
        return PlayerPrefs.GetInt(name);
    }
    /// <summary>
    /// 保存所有金币的位置
    /// </summary>
    public void PlayerPrefsSavePos()
    {
        if (!StaticData.isCanStartGame)
        {
            return;
        }
        Debug.Log("保存数据");
        List<SavePos> list = new List<SavePos>();
        // Only active objects are returned. Each kept object records its world position but its
        // local Euler angles.
        GameObject[] gameloblArray = GameObject.FindObjectsOfType<GameObject>();
        foreach (GameObject go in gameloblArray)
        {
            if (go.activeSelf)
            {
                if (getCurrentObject(go))
                {
                    if (go != null)
                    {
                        SavePos pos = new SavePos();
                        pos.objectName = go.name;
                        pos.posX = go.transform.position.x;
                        pos.posY = go.transform.position.y;
                        pos.posZ = go.transform.position.z;

                        //rotation
                        pos.rotX = go.transform.localEulerAngles.x;
                        pos.rotY = go.transform.localEulerAngles.y;
                        pos.rotZ = go.transform.localEulerAngles.z;
                        list.Add(pos);
                        Debug.Log(pos.objectName + "  " + go.transform.localEulerAngles.x);
                    }

                }
            }

        }
        // Overwrites the whole previous snapshot under "pos", even with an empty list.
        PlayerPrefsX.SetPosArray("pos", list);
    }
    /// <summary>
    /// 加载数据
    /// </summary>
    public List<SavePos> LoadPosList(string key)
    {
        // Returns null while isCanStartGame is true, which is the opposite of the condition that
        // PlayerPrefsSavePos requires.
        if (StaticData.isCanStartGame)
        {
            return null;
        }
        Debug.Log("读取数据");
        return PlayerPrefsX.GetPosArray(key);
    }
    /// <summary>
    /// 检查是否需要存储
    /// </summary>
    bool getCurrentObject(GameObject go)
    {
        // Only objects carrying one of these tags are saved, so objects with any other tag are not
        // restored on load.
        if (go.CompareTag(ObjectName.CoinTag) || go.CompareTag(ObjectName.MagicCoinTag) || go.CompareTag("Cake") || go.CompareTag("meteorolite")
            || go.CompareTag("Inhale") || go.CompareTag("Pebble") || go.CompareTag("Item") || go.CompareTag("Collection"))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 开始游戏初始化数据
    /// </summary>
    public void CreateCoinStart()
    {
        // Spawns a 6 by 7 grid of 42 coins spaced 1.06 apart: x runs from -2.7 to 2.6 and z from
        // 4.55 down to -1.81, at height -1.1.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                MyPool.GetObject("Coin_1", new LoadCallback(new Vector3(-2.7f + i * 1.06f, -1.1f, 4.55f - j * 1.06f)), 1);
            }
        }

        // Integer Random.Range excludes the upper bound, so cakeIndex is 1 to 5 and exactly one
        // cake spawns, along with one Item_Slot, at x between -1.5 and 1.5 and height between 4
        // and 6.
        short cakeIndex = (short)Random.Range(1, 6);
        float spawnZ = 0;
        if (cakeIndex == 1)
        {
            MyPool.GetObject(ObjectName._Cake1, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
        }
        if (cakeIndex == 2)
        {
            MyPool.GetObject(ObjectName._Cake2, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
        }
        if (cakeIndex == 3)
        {
            MyPool.GetObject(ObjectName._Cake3, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
        }
        if (cakeIndex == 4)
        {
            MyPool.GetObject(ObjectName._Cake4, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
        }
        if (cakeIndex == 5)
        {
            MyPool.GetObject(ObjectName._Cake5, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
        }


        MyPool.GetObject("Item_Slot", new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6), spawnZ)), 0);
    }

    public class LoadCallback : MyPool.IGetAssetListener
    {
        public Vector3 pos;
        public Vector3 angles;

        public LoadCallback(Vector3 _pos)
        {
            this.pos = _pos;
        }

        public LoadCallback(Vector3 pos, Vector3 angles)
        {
            this.pos = pos;
            this.angles = angles;
        }

        public void Succeed(GameObject go)
        {
            Debug.Assert(go != null);
            // The object stays kinematic while it is placed and is made non-kinematic at the end;
            // the prefab must carry a Rigidbody, or this line throws.
            go.GetComponent<Rigidbody>().isKinematic = true;
            go.SetActive(true);
            go.transform.position = pos;
            // Zero angles, which the one-argument constructor leaves, become 270, 0, 0, so a saved
            // rotation of exactly zero is also replaced by that.
            if (angles == Vector3.zero)
            {
                go.transform.localEulerAngles = new Vector3(270, 0, 0);
            }
            else
            {
                go.transform.localEulerAngles = angles;
            }
            // Only objects named exactly Coin_1 are added to currentToltalCoinList.
            if (go.name.Equals("Coin_1"))
            {
                StaticData.currentToltalCoinList.Add(go);
            }

            go.GetComponent<Rigidbody>().isKinematic = false;
        }

        public void Failure()
        {
        }
    }
    /// <summary>
    /// 加载之前数据
    /// </summary>
    /// <param name="pos"></param>
    public void CreateCoin(SavePos pos)
    {
        // Respawns by the saved object name, so that name must be one MyPool can load; the saved
        // rotation is passed along as well.
        MyPool.GetObject(pos.objectName, new LoadCallback(new Vector3(pos.posX, pos.posY, pos.posZ), new Vector3(pos.rotX, pos.rotY, pos.rotZ)), 1);      
    }
}
