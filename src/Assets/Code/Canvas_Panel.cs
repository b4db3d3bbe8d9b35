/*
 * Themes the background. In Awake, it finds named child objects under this transform and keeps
 * their SpriteRenderers. ChangeSprite_panel then fills them with sprites from InitResources
 * according to StaticData.BGType, mirroring one decoration for some types. ChangeBGByDoubleType
 * separately swaps the main background sprite for one loaded from Resources.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Canvas_Panel : BaseUI
{
    private static Canvas_Panel mInstance;

    public SpriteRenderer sprite_BG;
    private SpriteRenderer zhuzhi_1;
    private SpriteRenderer zhuzhi_2;
    private SpriteRenderer xiushi_1;
    private SpriteRenderer xiushi_2;
    //查找存活gameobject名字
    private string[] mFindGameobjectNames = new string[]
    {
        "bg1",
        "zhuzhi_1",
        "zhuzhi_2",
        "xiushi_1",
        "xiushi_2"
    };

    public static Canvas_Panel Instance
    {
        get
        {
            return mInstance;
        }
    }

    private void Awake()
    {
        mInstance = this;

        //查找背景上面带有的子对象
        List<Transform> mFindGameobject = new List<Transform>();
        // CommonUtil.GetTransformInChild fills mFindGameobject by reference, using the names in
        // mFindGameobjectNames.
        CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), this.CachedTransform, ref mFindGameobject);
        for (int i = 0; i < mFindGameobject.Count; i++)
        {
            // Matching is by exact name. "bg1" is found but skipped, and if a name appears twice,
            // the later match replaces the earlier one.
            if (mFindGameobject[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
            {
                continue;
            }
            else if (mFindGameobject[i].name.CompareTo(mFindGameobjectNames[1]) == 0)
            {
                zhuzhi_1 = mFindGameobject[i].GetComponent<SpriteRenderer>();
            }
            else if (mFindGameobject[i].name.CompareTo(mFindGameobjectNames[2]) == 0)
            {
                zhuzhi_2 = mFindGameobject[i].GetComponent<SpriteRenderer>();
            }
            else if (mFindGameobject[i].name.CompareTo(mFindGameobjectNames[3]) == 0)
            {
                xiushi_1 = mFindGameobject[i].GetComponent<SpriteRenderer>();
            }
            else if (mFindGameobject[i].name.CompareTo(mFindGameobjectNames[4]) == 0)
            {
                xiushi_2 = mFindGameobject[i].GetComponent<SpriteRenderer>();
            }
        }

        // Applies the current theme as soon as the renderers are found.
        ChangeSprite_panel();
    }

    public void ChangeSprite_panel()
    {
        // Nothing changes unless all four renderers were found in Awake.
        if (zhuzhi_1 && zhuzhi_2 && xiushi_1 && xiushi_2)
        {
            // Resets the x scale of xiushi_1 to positive before any flip. Without this, repeated
            // calls would toggle the mirroring: after type 2 the x scale is negative, and a later
            // call with type 3 would keep it negative.
            xiushi_1.gameObject.transform.localScale = new Vector3(Mathf.Abs(xiushi_1.gameObject.transform.localScale.x), xiushi_1.gameObject.transform.localScale.y,
                xiushi_1.gameObject.transform.localScale.z);
            if (StaticData.BGType == 1)
            {
                // BGType n uses zhuzhis[n - 1] for both renderers. Types 1 and 5 clear the
                // decoration sprites. Types 2, 3 and 4 use decoration index n - 2.
                zhuzhi_1.sprite = InitResources.Instance.zhuzhis[0];
                zhuzhi_2.sprite = InitResources.Instance.zhuzhis[0];
                xiushi_1.sprite = null;
                xiushi_2.sprite = null;
            }
            else if (StaticData.BGType == 2)
            {
                zhuzhi_1.sprite = InitResources.Instance.zhuzhis[1];
                zhuzhi_2.sprite = InitResources.Instance.zhuzhis[1];
                xiushi_1.sprite = InitResources.Instance.xiushis_1[0];
                xiushi_2.sprite = InitResources.Instance.xiushis_2[0];
                // Types 2 and 4 mirror xiushi_1 horizontally by negating its x scale.
                xiushi_1.gameObject.transform.localScale = new Vector3(-xiushi_1.gameObject.transform.localScale.x, xiushi_1.gameObject.transform.localScale.y,
                    xiushi_1.gameObject.transform.localScale.z);
            }
            else if (StaticData.BGType == 3)
            {
                zhuzhi_1.sprite = InitResources.Instance.zhuzhis[2];
                zhuzhi_2.sprite = InitResources.Instance.zhuzhis[2];
                xiushi_1.sprite = InitResources.Instance.xiushis_1[1];
                xiushi_2.sprite = InitResources.Instance.xiushis_2[1];
            }
            else if (StaticData.BGType == 4)
            {
                zhuzhi_1.sprite = InitResources.Instance.zhuzhis[3];
                zhuzhi_2.sprite = InitResources.Instance.zhuzhis[3];
                xiushi_1.sprite = InitResources.Instance.xiushis_1[2];
                xiushi_2.sprite = InitResources.Instance.xiushis_2[2];
                xiushi_1.gameObject.transform.localScale = new Vector3(-xiushi_1.gameObject.transform.localScale.x, xiushi_1.gameObject.transform.localScale.y,
                    xiushi_1.gameObject.transform.localScale.z);
            }
            else if (StaticData.BGType == 5)
            {
                zhuzhi_1.sprite = InitResources.Instance.zhuzhis[4];
                zhuzhi_2.sprite = InitResources.Instance.zhuzhis[4];
                xiushi_1.sprite = null;
                xiushi_2.sprite = null;
            }
        }
    }

    public void ChangeBGByDoubleType(DoubleType type)
    {
        if (sprite_BG == null)
        {
            return;
        }
        // The sprite is loaded from the Resources path UI/BackGround/BG_Normal. If sprite_BG is
        // unassigned, the method does nothing.
        sprite_BG.sprite = Resources.Load<Sprite>("UI/BackGround/BG_Normal");
    }
}
