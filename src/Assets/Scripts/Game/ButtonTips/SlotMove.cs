/*
 * Drives one reel column of a slot machine whose child images are kept in a queue ordered from the
 * lowest image to the highest. Start fills the queue and the SlotItem list from the children in
 * hierarchy order. SetPos recycles the head image to sit one yOffset above the tail and gives it a
 * random sprite. slotTypeChange picks this reel's result, either fixed from StaticData.SlotType or
 * random, and records it in StaticData. It then snaps the column so queue index 5 shows the result
 * at y 0, and rechecks after 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 转盘的脚本控制列表移动,以及生成图片的逻辑
/// </summary>
public class SlotMove : MonoBehaviour
{
    /// <summary>
    /// Selects which StaticData.slotTypeList key this reel writes, and whether the third-reel rule
    /// applies.
    /// </summary>
    public enum SlotIndex
    {
        one,
        two,
        three,
    }

    /// <summary>
    /// The head is the lowest image; SetPos moves it to the top, so queue order always matches
    /// vertical order.
    /// </summary>
    public Queue<GameObject> slotsQueue=new Queue<GameObject>();
    //每张图片之间,在高度上的差距
    private float yOffset = 8f;

    public List<SlotItem> _slotItems;

    /// <summary>
    /// Snapshot of the queue, refreshed after every queue change so that indexes such as 5 follow
    /// the current order.
    /// </summary>
    public GameObject[] temps;

    public List<Sprite> slots_sprite;

    /// <summary>
    /// Index into slots_sprite of the symbol this reel stops on.
    /// </summary>
    int curent_slotType=0;

    public SlotIndex _index;

    private GameObject go1;

    void Start()
    {
        foreach (Transform go in this.transform)
        {
            slotsQueue.Enqueue(go.gameObject);
            // Each child becomes both a queue entry and an item whose movement is switched by
            // stopMove_slotMove and startMove_slotMove.
            _slotItems.Add(go.gameObject.GetComponent<SlotItem>());
        }
        temps=slotsQueue.ToArray();
    }

    /// <summary>
    /// 停止转盘的移动
    /// </summary>
    public void stopMove_slotMove()
    {
        for (int i = 0; i < _slotItems.Count; i++)
        {
            _slotItems[i].stopMove_item();
        }
    }

    /// <summary>
    /// 开始转盘的移动
    /// </summary>
    public void startMove_slotMove()
    {
        for (int i = 0; i < _slotItems.Count; i++)
        {
            // Restarting only clears the flag on each item, while stopping goes through each
            // item's own method.
            _slotItems[i].isStopMove = false;
        }
    }

    /// <summary>
    /// 从队列头部取出第一个,插入队列尾,改变他的位置
    /// </summary>
    /// <param name="go"></param>
    public void SetPos(GameObject go)
    {
        // Objects that are not in the queue are ignored.
        if (slotsQueue.Contains(go))
        {
            // The passed object gets the new sprite, but the head is the one moved below,
            // whichever queued object was passed.
            setTypeForSlotList(go);
            go1=slotsQueue.Dequeue();
            temps=slotsQueue.ToArray();
            // The array is taken after the dequeue, so its last entry is the old tail; a tail at y
            // 40 puts the recycled image at 48.
            go1.transform.localPosition = new Vector3(go1.transform.localPosition.x, temps[temps.Length - 1].transform.localPosition.y + yOffset, go1.transform.localPosition.z);
            slotsQueue.Enqueue(go1);
            temps=slotsQueue.ToArray();
        }
    }

   
    /// <summary>
    /// 替换图片
    /// </summary>
    /// <param name="go"></param>
    void setTypeForSlotList(GameObject go)
    {
        //这里会出现重复的情况
        Sprite sp= slots_sprite[Random.Range(0, slots_sprite.Count)];
        // Random.Range with ints excludes the upper bound, so any sprite index from 0 to Count-1
        // can come up.
        go.gameObject.GetComponent<Image>().sprite = sp;
    }

    /// <summary>
    /// 设置停止位置的图片
    /// </summary>
    public void slotTypeChange()
    {
        temps = slotsQueue.ToArray();
        // Skips the work when the centre image already sits at y 0, so repeated calls from
        // setAgainPos stop once it has settled. Needs at least seven children.
        if (temps[5].transform.localPosition.y != 0)
        {
            //随机
            if (StaticData.SlotType > slots_sprite.Count)
            {
                if (_index == SlotIndex.one)
                {
                    if (StaticData.slotTypeList.ContainsKey(ObjectName.slot_one))
                    {
                        StaticData.slotTypeList[ObjectName.slot_one] = Random.Range(0, slots_sprite.Count);
                    }
                    else
                    {
                        StaticData.slotTypeList.Add(ObjectName.slot_one, Random.Range(0, slots_sprite.Count));
                    }
                    curent_slotType = StaticData.slotTypeList[ObjectName.slot_one];
                }
                else if (_index == SlotIndex.two)
                {
                    if (StaticData.slotTypeList.ContainsKey(ObjectName.slot_two))
                    {
                        StaticData.slotTypeList[ObjectName.slot_two] = Random.Range(0, slots_sprite.Count);
                    }
                    else
                    {
                        StaticData.slotTypeList.Add(ObjectName.slot_two, Random.Range(0, slots_sprite.Count));
                    }

                    curent_slotType = StaticData.slotTypeList[ObjectName.slot_two];
                }
                else if (_index == SlotIndex.three)
                {
                    // Requires reels one and two to have stored their results first, or the
                    // indexer throws.
                    int curent_slotType1 = StaticData.slotTypeList[ObjectName.slot_one];
                    if (StaticData.slotTypeList[ObjectName.slot_two] == curent_slotType1)
                    {
                        if (StaticData.slotTypeList.ContainsKey(ObjectName.slot_three))
                        {
                            // When reels one and two match, reel three draws from a range that
                            // cannot contain their symbol: 12 to Count-1 if it is at most 11,
                            // otherwise 0 up to one below it.
                            if (curent_slotType1 <= 11)
                            {
                                StaticData.slotTypeList[ObjectName.slot_three] = Random.Range(12, slots_sprite.Count);
                            }
                            else
                            {
                                StaticData.slotTypeList[ObjectName.slot_three] = Random.Range(0, curent_slotType1);
                            }
                        }
                        else
                        {
                            if (curent_slotType1 <= 11)
                            {
                                StaticData.slotTypeList.Add(ObjectName.slot_three, Random.Range(12, slots_sprite.Count));
                            }
                            else
                            {
                                StaticData.slotTypeList.Add(ObjectName.slot_three, Random.Range(0, curent_slotType1));
                            }
                        }
                    }
                    else
                    {
                        if (StaticData.slotTypeList.ContainsKey(ObjectName.slot_three))
                        {
                            StaticData.slotTypeList[ObjectName.slot_three] = Random.Range(0, slots_sprite.Count);
                        }
                        else
                        {
                            StaticData.slotTypeList.Add(ObjectName.slot_three, Random.Range(0, slots_sprite.Count));
                        }
                    }

                    curent_slotType = StaticData.slotTypeList[ObjectName.slot_three];
                }
            }
            else
            {
                // SlotType counts from 1, so SlotType 3 shows sprite index 2.
                curent_slotType = StaticData.SlotType - 1;
            }

            // A SlotType of 0 would give -1, so it is clamped to the first sprite.
            if (curent_slotType < 0)
                curent_slotType = 0;

            // Only the first three results are kept; later stops of any reel add nothing.
            if (StaticData.ChouJiangResults.Count < 3)
            {
                StaticData.ChouJiangResults.Add(curent_slotType);
            }

            //把图片替换
            temps[4].GetComponent<Image>().sprite = slots_sprite[curent_slotType];
            // The images above and below the centre show the same symbol, so the stopped reel
            // shows three matching images.
            temps[5].GetComponent<Image>().sprite = slots_sprite[curent_slotType];
            temps[6].GetComponent<Image>().sprite = slots_sprite[curent_slotType];
            //设置位置
            temps[5].transform.localPosition = new Vector3(temps[5].transform.localPosition.x, 0, temps[5].transform.localPosition.z);
            for (int i = 0; i < 5; i++)
            {
                // With yOffset 8, index 0 goes to -40 and index 4 to -8, all using the x and z of
                // index 5.
                temps[i].transform.localPosition = new Vector3(temps[5].transform.localPosition.x, -(5 - i) * yOffset, temps[5].transform.localPosition.z);
            }
            for (int i = 6; i < temps.Length; i++)
            {
                // Index 6 goes to 8 and index 7 to 16, and so on upward.
                temps[i].transform.localPosition = new Vector3(temps[5].transform.localPosition.x, (i - 5) * yOffset, temps[5].transform.localPosition.z);
            }

            // Checks again after 0.1 seconds in case the centre image moved again in the meantime.
            Invoke("setAgainPos", 0.1f);
        }
    }

   /// <summary>
   /// 设置停止时的位置
   /// </summary>
    void setAgainPos()
    {
        if (temps[5].transform.localPosition.y != 0)
        {
            slotTypeChange();
        }
    }
}
