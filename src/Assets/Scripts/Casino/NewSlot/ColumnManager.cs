/*
 * Drives the slot reels as one group: every call rebuilds the list from SlotManager's direct
 * children that carry a ColumnScript, sorted by columnIndex, so reset, spin start and result
 * reading share one column order whatever the hierarchy order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Drives the slot columns: the ColumnScript children of SlotManager, ordered by columnIndex.
public class ColumnManager
{
    public static ColumnManager instance = new ColumnManager();

    private List<ColumnScript> Columns()
    {
        List<ColumnScript> columns = new List<ColumnScript>();
        Transform root = SlotManager.instance.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            ColumnScript column = root.GetChild(i).GetComponent<ColumnScript>();
            if (column != null) columns.Add(column);
        }
        // Hierarchy order 2,0,1 comes out as 0,1,2.
        columns.Sort((a, b) => a.columnIndex - b.columnIndex);
        return columns;
    }

    public void Reset()
    {
        foreach (ColumnScript column in Columns()) column.Reset();
    }

    public IEnumerator StartSpinningColumn()
    {
        foreach (ColumnScript column in Columns())
        {
            column.StartSpin();
            // This is an iterator, so it runs only under StartCoroutine, starting each column 0.1
            // s after the previous one.
            yield return new WaitForSeconds(0.1f);
        }
    }

    public char[] GetSlotSpinResults()
    {
        List<ColumnScript> columns = Columns();
        char[] results = new char[columns.Count];
        for (int i = 0; i < results.Length; i++)
        {
            results[i] = SlotManager.instance.GetSlotLabelByIndex(columns[i].GetCurrentSlotIconIndex());
        }
        return results;
    }
}
