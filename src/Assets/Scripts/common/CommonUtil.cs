using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// UI helpers: find descendants by name, show a number as digit sprites.
public static class CommonUtil
{
    public static void GetTransformInChild(List<string> names, Transform root, ref List<Transform> result)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (names.Contains(child.name)) result.Add(child);
            GetTransformInChild(names, child, ref result);
        }
    }

    // One digit per slot, units in the last slot; unused leading slots are hidden.
    public static void ChangeNumberToSprite(Sprite[] sprites, List<Transform> slots, int number)
    {
        string digits = System.Math.Abs(number).ToString();
        for (int i = 0; i < slots.Count; i++)
        {
            Image image = slots[i].GetComponent<Image>();
            if (image == null) continue;
            int d = digits.Length - slots.Count + i;
            image.enabled = d >= 0;
            if (d >= 0) image.sprite = sprites[digits[d] - '0'];
        }
    }
}
