using UnityEngine;
using System.Collections.Generic;

// Item list (Canvas_Collection): one item per data index, cloned from the template under this object and named template name + index.
public class NBScrollView : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int dataIndex);

    public class Item
    {
        public GameObject gameObject;
        public int Index;
    }

    public GameObject itemTemplate;
    public OnInitializeItem onInitializeItem;
    private List<Item> mItems = new List<Item>();

    public List<Item> ListItem
    {
        get { return mItems; }
    }

    public void Init(int dataCount)
    {
        for (int i = 0; i < dataCount; i++)
        {
            GameObject go = Instantiate(itemTemplate);
            go.name = itemTemplate.name + i;
            go.transform.SetParent(transform, false);
            go.SetActive(true);
            Item item = new Item();
            item.gameObject = go;
            item.Index = i;
            mItems.Add(item);
            if (onInitializeItem != null) onInitializeItem(go, i);
        }
    }
}
