/*
 * Loads weighted reward tables and a list of slot player levels from StreamingAssets text files,
 * line by line, and samples rewards from them. Awake sets the static inst, and Start launches both
 * loads as coroutines. GetRewardInfoByName and slotPlayerLevels only have data once those loads
 * finish. Each table line becomes a RewardInfo that picks an item by weight and then a count from
 * that item's inclusive range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using UnityEngine;

/// <summary>
/// The four arrays are parallel and indexed by the same item id, so they must match in order and
/// length.
/// </summary>
public class RewardInfo
{
	public string[] itemnames;
	public int[] weights;
	public int[] minCounts;
	public int[] maxCounts;

	private ProbablityItem itemSampler;

	public RewardInfo(string[] names, int[] weights, int[] mincounts, int[] maxcounts)
	{
		this.itemnames = names;
		this.weights = weights;
		this.minCounts = mincounts;
		this.maxCounts = maxcounts;

		itemSampler = new ProbablityItem(weights);
	}

	public void Sample(ref string itemname, ref int count)
	{
		int id = itemSampler.Sample();
		int minCount = minCounts[id];
		int maxCount = maxCounts[id];
		// Integer Random.Range excludes its maximum, and the +1 makes maxCount inclusive: a min of
		// 2 and a max of 5 yields 2, 3, 4 or 5.
		count = UnityEngine.Random.Range(minCount, maxCount + 1);
		itemname = itemnames[id];
	}
}

public class RewardManager: MonoBehaviour
{
    public static RewardManager inst = null;

    public int[] slotPlayerLevels;

    Dictionary<string, RewardInfo> dictRewardInfo = new Dictionary<string, RewardInfo>();

	void Start ()
	{
		StartCoroutine(LoadDataFiles());

		// load slot level files.
		List<int> listLevels = new List<int>();
		// slotPlayerLevels is replaced only after the whole file has parsed; a non-integer line
		// throws, and the array is then never set.
		StartCoroutine(LoadDataFileForEachLine("slotlevels.csv", (text) => {
			int value = int.Parse(text);
			listLevels.Add(value);
		}, 
		() =>{
			this.slotPlayerLevels = listLevels.ToArray();
		})
		);
	}
	
	public void Awake()
	{
		inst = this;
	}

	IEnumerator LoadDataFiles()
	{
		string filename = Path.Combine(
			Application.streamingAssetsPath,
			"rewardtable.txt");
		StreamReader reader = null;
		// When streamingAssetsPath is a URL rather than a folder, the file has to be fetched with
		// WWW; otherwise it is read directly with the default encoding.
		if (filename.Contains("://"))
		{
			WWW www = new WWW(filename);
			yield return www;
			
			MemoryStream ms = new MemoryStream(www.bytes);
			reader = new StreamReader(ms);
		}
		else
		{
			reader = new StreamReader(filename, Encoding.Default);
		}
		LoadFromStream(reader);
		reader.Close();
	}

    public static void StartLoadDataFiles(string pathname, Action<string> processLine, Action onCompleted)
    {
        // inst hosts the coroutine, so this must not be called before Awake has set inst.
        inst.StartCoroutine(inst.LoadDataFileForEachLine(pathname, processLine, onCompleted));
    }

    IEnumerator LoadDataFileForEachLine(string pathname, Action<string> processLine, Action onCompleted)
    {
        string filename = Path.Combine(Application.streamingAssetsPath, pathname);
        StreamReader reader = null;
        if (filename.Contains("://"))
        {
            WWW www = new WWW(filename);
            yield return www;

            var ms = new MemoryStream(www.bytes);
            reader = new StreamReader(ms);
        }
        else
        {
            reader = new StreamReader(filename, Encoding.Default);
        }

        // The finally closes the reader even if processLine throws; the optional onCompleted runs
        // only after every line was processed.
        try
        {
            string line = reader.ReadLine();
            while (line != null)
            {
                processLine(line);
                line = reader.ReadLine();
            }
            if(onCompleted != null)
            {
                onCompleted();
            }
        }
        finally
        {
            reader.Close();
        }
    }

	public static RewardInfo GetRewardInfoByName(string name)
	{
		// The Dictionary indexer throws for an unknown name, including any name requested before
		// LoadDataFiles has finished.
		return inst.dictRewardInfo[name];
	}

	// Update is called once per frame
	void Update () 
	{
	}


	void Test()
	{
		// read items
		string filename = Path.Combine(Application.streamingAssetsPath, "rewardtable.txt");
		StreamReader reader = new StreamReader(filename, Encoding.Default);
		LoadFromStream(reader);

		RewardInfo info = dictRewardInfo["click_reward"];
		string itemname = string.Empty;
		int count = 0;
		for(int i = 0; i < 21; ++i)
		{
			info.Sample(ref itemname, ref count);
			Debug.Log(itemname);
		}
	}

	/// <summary>
	/// Lines starting with # are skipped. Only lines that split on spaces and tabs into exactly two
	/// fields are used, so blank lines are ignored. In a second field of a:70:1-3,b:30:2-2, a has
	/// weight 70 and gives 1 to 3, and b has weight 30 and gives exactly 2. A repeated key makes
	/// Add throw.
	/// </summary>
	void processLine(string line)
    {
		if(line.StartsWith("#"))
		{
			return;
		}
        string[] s = line.Split(new char[] { ' ', '\t' });
		if(s.Length ==  2)
		{
            string key = s[0];
            string[] values = s[1].Split(new char[] { ',' });
            int[] weights = null;
            string[] itemnames = null;
            int[] mincounts = new int[values.Length];
            int[] maxcounts = new int[values.Length];
            weights = new int[values.Length];
            itemnames = new string[values.Length];
            for (int i = 0; i < values.Length; ++i)
            {
                string[] entries = values[i].Split(new char[] { ':' });
                itemnames[i] = entries[0];
                weights[i] = int.Parse(entries[1]);

                //count
                string[] eAmount = entries[2].Split(new char[] { '-' });
                mincounts[i] = int.Parse(eAmount[0]);
                maxcounts[i] = int.Parse(eAmount[1]);

            }

            RewardInfo reward = new RewardInfo(itemnames, weights, mincounts, maxcounts);
            dictRewardInfo.Add(key, reward);
        }
    }

	/// <summary>
	/// Does not close the reader; the caller owns it.
	/// </summary>
	public void LoadFromStream(StreamReader reader)
	{
        string line = reader.ReadLine();
		while(line != null)
		{
			this.processLine(line);
			line = reader.ReadLine();
		}
	}
}
