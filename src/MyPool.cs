/*
 * Static object pool keyed by name. GetObject hands out a stored GameObject, or starts an
 * asynchronous ResMgr load whose LoadObjectCallback instantiates, names and reports the asset.
 * ReturnObject deactivates an object, parents it under a shared MyPools object and stores it under
 * its name. Both sides keep StaticData.currentMagicCoinCount and psCount in step. Object names
 * must match a pool key, since lookups index the dictionary directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyPool : MonoBehaviour
{

	//准备对象池
    private static Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>()          
        {                                          
												{"Coin_1",new List<GameObject>()},
												{"Coin_2",new List<GameObject>()},
												{"Coin_3",new List<GameObject>()},
												{"Coin_5",new List<GameObject>()},
												{"Coin_10",new List<GameObject>()},
                                                {"MagicCoin_1", new List<GameObject>()},
                                                {"MagicCoin_2", new List<GameObject>()},
                                                {"MagicCoin_3", new List<GameObject>()},
                                                {"MagicCoin_5", new List<GameObject>()},
                                                {"MagicCoin_10",new List<GameObject>()},
												{"MagicCoin_15",new List<GameObject>()},
												{ObjectName.meteoroliteName,new List<GameObject>()},
												{ObjectName._Cake1,new List<GameObject>()},
												{ObjectName._Cake2,new List<GameObject>()},
												{ObjectName._Cake3,new List<GameObject>()},
												{ObjectName._Cake4,new List<GameObject>()},
												{ObjectName._Cake5,new List<GameObject>()},
												{ObjectName._daoJu_Inhale,new List<GameObject>()},
												{ObjectName._daoJu_meteorolite,new List<GameObject>()},
												{ObjectName._Inhale,new List<GameObject>()},
		                                        {"Pebble_1" ,new List<GameObject>()},
		                                        {"Pebble_2" ,new List<GameObject>()},
		                                        {"Pebble_3" ,new List<GameObject>()},
		                                        {ObjectName._canvas_GetDaoJu,new List<GameObject>()},
		                                        {ObjectName._getCount,new List<GameObject>()},
		                                        {ObjectName._PS_pre,new List<GameObject>()},
		                                        {"Item_Slot",new List<GameObject>()},
		                                        {"1001",new List<GameObject>()},
		                                        {"1002",new List<GameObject>()},
		                                        {"1003",new List<GameObject>()},
		                                        {"1004",new List<GameObject>()},
		                                        {"1005",new List<GameObject>()},
		                                        {"1006",new List<GameObject>()},
		                                        {"1007",new List<GameObject>()},
		                                        {"1008",new List<GameObject>()},
		                                        {"1009",new List<GameObject>()},
		                                        {"1010",new List<GameObject>()},
		                                        {"1011",new List<GameObject>()},
		                                        {"1012",new List<GameObject>()},
		                                        {"1013",new List<GameObject>()},
		                                        {"1014",new List<GameObject>()},
		                                        {"1015",new List<GameObject>()},
		                                        {"1016",new List<GameObject>()},
		                                        {"Item_Box",new List<GameObject>()},
		                                        {"Exp_01",new List<GameObject>()},
		                                        {"Exp_02",new List<GameObject>()},
		                                        {"Exp_03",new List<GameObject>()},
		                                        {"Energy_01",new List<GameObject>()},
		                                        {"Energy_02",new List<GameObject>()},
		                                        {"Energy_03",new List<GameObject>()},
		                                        {"diamond_blue",new List<GameObject>()},
		                                        {"diamond_green",new List<GameObject>()},
		                                        {"diamond_red",new List<GameObject>()},
		};

    
    private static GameObject _myPool;   //对象池下的一个空物体

	/// <summary>
	/// Shared by GetObject and every LoadObjectCallback; GetObject clears it on each call, and a
	/// finished load overwrites it with the new instance.
	/// </summary>
	private static GameObject target;   //保存资源池游戏物体对象实例

	private static int maxCount=20;     //对象池某资源类型生成个数最高个数

	/// <summary>
	/// Set by GetObject from the name check and passed on to ResMgr when a load starts.
	/// </summary>
	private static bool isMagicCount=false; 

	/// <summary>
	/// Capped at 5 by GetObject and lowered by ReturnObject, but never below 0.
	/// </summary>
	private static int psCount = 0;     //场景中播放的粒子个数

    /// <summary>
    /// Receives the result of GetObject. Succeed gets either a pooled object, synchronously, or a
    /// new instance once a load finishes; Failure is called if the load fails.
    /// </summary>
    public interface IGetAssetListener {
        void Succeed(GameObject go);
        void Failure();
    }


    /// <summary>
    /// One instance per started load; it fans the load result out to every registered listener.
    /// </summary>
    public class LoadObjectCallback : ResMgr.ILoadListent
    {

        //已加载的物体的集体列表
        public List<IGetAssetListener> getAssetList = new List<IGetAssetListener>();
        /// <summary>
        /// Pool key of the requested asset, used as the instance name so ReturnObject later files
        /// it under the same list.
        /// </summary>
        public string currentName;

        public LoadObjectCallback(string currentName) {
            this.currentName = currentName;
        }
        //向列表中添加数据
        public void AddListener(IGetAssetListener listener)
        {
            // Null and duplicate listeners are ignored, so each listener is notified at most once
            // per load.
            if (listener != null && !getAssetList.Contains(listener))
            {
                getAssetList.Add(listener);
            }
        }

        public void Succeed(Object asset)
        {
            //创建出这个物体的游戏物体
            target = Instantiate(asset) as GameObject;
			// Renaming drops the "(Clone)" suffix that Instantiate adds, which would otherwise
			// match no pool key.
			target.name = currentName;
            //进行循环调用
            for (int i = 0; i < getAssetList.Count; i++)
            {
                if (getAssetList[i] != null)
                {
                    getAssetList[i].Succeed(target);
                }
            }
        }
        public void Failure()
        {
            for (int i = 0; i < getAssetList.Count; i++)
            {
                if (getAssetList[i] != null)
                {
                    getAssetList[i].Failure();
                }
            }
        }
    }

	//蛋糕、吸铁石、石子、魔法币、陨石：在场景中时计入 currentMagicCoinCount
	private static bool IsMagicCountObject(string name) {
		// Only the text before the first underscore is compared: "MagicCoin_5" yields "MagicCoin"
		// and is counted, while "Coin_1" yields "Coin" and is not.
		string[] tempNameArray = name.Split('_');
		return tempNameArray[0].CompareTo("Cake") == 0 || tempNameArray[0].CompareTo("Inhale") == 0 || tempNameArray[0].CompareTo("Pebble") == 0
			|| tempNameArray[0].CompareTo("MagicCoin") == 0 || tempNameArray[0].CompareTo("meteorolite") == 0;
	}

	public static void GetObject(string name, IGetAssetListener callback,int type=0) //三个参数，名字，回调函数，类型
	 {
        target = null;
        string preAssetName = name;
        // Looked up before any counter changes, so an unknown name throws without touching the
        // counts.
        List<GameObject> list = pool[name];
        if (IsMagicCountObject(name)) {
        	// Counted at request time; ReturnObject undoes it, so the count tracks objects handed
        	// out and not yet returned.
        	StaticData.currentMagicCoinCount++;
        	isMagicCount = true;
        } else {
        	isMagicCount = false;
        }
		if (name.CompareTo(ObjectName._PS_pre)==0) {
			// Particle requests beyond five outstanding return without calling the callback, so
			// the caller gets neither Succeed nor Failure.
			if (psCount>=5) {
				return;
			}
			psCount++;
		}

		// Type 1 always loads a fresh instance, even when pooled objects are available.
		if (type==1) {
			CreateAsset(name, preAssetName, callback,isMagicCount);
		}else{
			if (list.Count > 0)
			{
				// Takes the oldest returned object; it is still inactive, so activating it is up
				// to the listener.
				target = list[0];
				list.RemoveAt(0);
				callback.Succeed(target);
				return ;
			}
			else
			{
				CreateAsset(name, preAssetName, callback,isMagicCount);
			}
		}
	}

    //创建资源函数
    private static void CreateAsset(string name, string preAssetName, IGetAssetListener callback,bool isMagicCount) {
        LoadObjectCallback call = new LoadObjectCallback(name);
        call.AddListener(callback);
        ResMgr.Instance.LoadAssetAsync(name, preAssetName, call, null,isMagicCount);
    }

	//回收物体到对象池
    public static void ReturnObject(GameObject obj)
    {
        if (obj == null){
            return;
        }
        // Lowered only while positive, so returning objects not obtained through GetObject cannot
        // push the count below 0.
        if (obj.name.CompareTo(ObjectName._PS_pre) == 0 && psCount > 0) {
			psCount--;
		}
        
        if (IsMagicCountObject(obj.name) && StaticData.currentMagicCoinCount > 0) {
        	StaticData.currentMagicCoinCount--;
        }

		if (_myPool == null)
		{
			_myPool = new GameObject("MyPools");
		}
		//获取物体并添加
		List<GameObject> list = pool[obj.name];
		// Kept deactivated under the MyPools parent, stored objects stop updating and rendering
		// until GetObject hands them out again.
		obj.transform.parent = _myPool.transform;
		obj.SetActive (false);
		// Appended at the end while GetObject takes index 0, so reuse is first in, first out.
		list.Add(obj);
	}
   

}
