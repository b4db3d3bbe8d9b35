/*
 * Drives the first-run tutorial as a fixed chain of steps. Each step shows a sprite from
 * InitResources.Instance.guideSprites on bg with one button active. A click hides bg, shows bg_2,
 * performs the step's action and schedules the next Next_ method with Invoke, which reveals the
 * next button and sprite. The order is: create coin, B_btn, L_btn, OnClickKpacksackOpen, then
 * qiangBtn, which saves completion to PlayerPrefs and hides the view. The StaticData Guide flags
 * are switched along the way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Canvas_Guide : BaseUI {
	/// <summary>
	/// Order matters: Awake matches found children against these by index, so 0 is bg, 1 is
	/// createCoin_btn, and so on through 6, which is L_btn.
	/// </summary>
	private string[] mFindGameobjectNames = new string[]{
			"bg","createCoin_btn","open_btn","qiang_btn","bg_2","B_btn","L_btn"
	};

	private static Canvas_Guide mInstance;
	public static Canvas_Guide Instance {
		get {
			return mInstance;
		}
	}

	private Image bg;
	private GameObject bg_2;
	private Button createBtn;
	private Button openBtn;
	private Button qiangBtn;
	
	private Button B_btn;
	private Button L_btn;







	/// <summary>
	/// createBtn is the only button left active after Awake, so the guide starts at the create step
	/// with sprite 0; bg_2 is touched only when bg was found.
	/// </summary>
	private void Awake () {
		StaticData.Guide_1 = true;
		mInstance = this;
		List<Transform> childTransforms = new List<Transform>();
		CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), CachedTransform, ref childTransforms);
		for(int i = 0; i < childTransforms.Count; i++)
		{
			if(childTransforms[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
			{
				bg = childTransforms[i].GetComponent<Image>();
			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[1]) == 0)
			{
					createBtn = childTransforms[i].GetComponent<Button>();
			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[2]) == 0)
			{
					openBtn = childTransforms[i].GetComponent<Button>();
			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[3]) == 0)
			{
					qiangBtn = childTransforms[i].GetComponent<Button>();

			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[4]) == 0)
			{
					bg_2 = childTransforms[i].gameObject;
			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[5]) == 0)
			{
					B_btn = childTransforms[i].GetComponent<Button>();
			}
			else if(childTransforms[i].name.CompareTo(mFindGameobjectNames[6]) == 0)
			{
					L_btn = childTransforms[i].GetComponent<Button>();
			}
		}

		if(createBtn)
			createBtn.onClick.AddListener(CreateOnClick);
		if(openBtn)
		{
			openBtn.onClick.AddListener(OpenOnClick);
			openBtn.gameObject.SetActive(false);
		}

		if(qiangBtn)
		{
			qiangBtn.onClick.AddListener(QiangOnClick);
			qiangBtn.gameObject.SetActive(false);
		}

		if(B_btn)
		{
			B_btn.onClick.AddListener(B_btnOnClick);
			B_btn.gameObject.SetActive(false);
		}

		if(L_btn)
		{
			L_btn.onClick.AddListener(L_btnOnClick);
			L_btn.gameObject.SetActive(false);
		}

		if(bg)
		{
			bg_2.SetActive(false);
			bg.sprite = InitResources.Instance.guideSprites[0];
		}
		
	}


	private void B_btnOnClick()
	{
		bg.enabled = false;
		bg_2.SetActive (true);
		B_btn.gameObject.SetActive (false);
		// Invoke finds methods by name string, so renaming any Next_ method silently breaks the
		// chain. L_btn waits 2 seconds; the other steps wait 1.
		Invoke ("Next_2", 1.0f);

	}

	private void L_btnOnClick()
	{
		StaticData.Guide_3 = false;
		bg.enabled = false;
		bg_2.SetActive (true);
		L_btn.gameObject.SetActive (false);
		Invoke ("Next_3", 2.0f);

	}


	



	private void CreateOnClick()
	{
		StaticData.Guide_1 = false;
		createBtn.gameObject.SetActive (false);
		// Spawns one Coin_1 from the pool at a fixed point; LoadCallback places it when the pool
		// hands it over.
		MyPool.GetObject ("Coin_1", new LoadCallback (new Vector3 (-0.51f, 0f, 5.68f)), 0);
		bg.enabled = false;
		bg_2.SetActive (true);
		Invoke ("Next_1", 1.0f);

	
	}

	private void Next_1()
	{
		bg.enabled = true;
		bg_2.SetActive (false);
		B_btn.gameObject.SetActive (true);
		bg.sprite = InitResources.Instance.guideSprites [1];
	}

	private void Next_2()
	{
		StaticData.Guide_2 = false;
		bg.enabled = true;
		bg_2.SetActive (false);
		L_btn.gameObject.SetActive (true);
		bg.sprite = InitResources.Instance.guideSprites [2];
	}

	private void Next_3()
	{
		bg.enabled = true;
		bg_2.SetActive (false);
		openBtn.gameObject.SetActive (true);
		bg.sprite = InitResources.Instance.guideSprites [3];
	}



	private void OpenOnClick()
	{
		StaticData.Guide_4 = false;
		openBtn.gameObject.SetActive (false);
		Canvas_GameUI.Instance.OnClickKpacksackOpen ();
		bg.enabled = false;
		bg_2.SetActive (true);
		Invoke ("Next_4", 1.0f);

	}

	private void Next_4 ()
	{
		bg.enabled = true;
		bg_2.SetActive (false);
		bg.sprite = InitResources.Instance.guideSprites [4];
		qiangBtn.gameObject.SetActive (true);

		// Ends this phase by clearing Guide_2 and setting Guide_3, which L_btnOnClick cleared
		// earlier.
		StaticData.Guide_2 = false;
		StaticData.Guide_3 = true;
	}

	private void QiangOnClick()
	{
		// Setting playerGuide to 1 marks the tutorial as done in saved preferences before the
		// board opens and the guide view is hidden.
		PlayerPrefs.SetInt ("playerGuide", 1);
		Canvas_GameUI.Instance.OnClickBoard ();
		ViewMgr.Instance.HideView ("Canvas_Guide");
	}
	/// <summary>
	/// Spawns count pooled objects of the given name at random points, with x between -1 and 1, y
	/// between 4 and 6, and z between 5.8 and 6. A count of zero or less spawns nothing.
	/// </summary>
	public void CreateDaoJu(string name , int count)
	{
		for (int i = 0; i < count; i++) {
			MyPool.GetObject (name, new LoadCallback (new Vector3 (Random.Range (-1f, 1f), Random.Range (4f, 6f), Random.Range (5.8f, 6f))), 0);
				}
	}



	public class LoadCallback : MyPool.IGetAssetListener 
		  
	{
		public Vector3 pos;
		public LoadCallback(Vector3 _pos){
			this.pos = _pos;
		}

		/// <summary>
		/// Makes the body kinematic while it is moved and rotated so the teleport applies no
		/// physics, then lets it fall again. Only objects named exactly Coin_1 are added to
		/// StaticData.currentToltalCoinList.
		/// </summary>
		public void Succeed(GameObject go)
		{		
			go.GetComponent<Rigidbody>().isKinematic = true;
			go.SetActive(true);
			go.transform.position = this.pos;
			go.transform.localEulerAngles = new Vector3 (270, 0, 0);
			if(go.name.Equals(ObjectName.Coin_1))
			{
				StaticData.currentToltalCoinList.Add(go);

			}
			go.GetComponent<Rigidbody>().isKinematic = false;

			AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_small,go.transform.position,0.5f);
		}

			public void Failure()
		{
			
		}
	}
}
