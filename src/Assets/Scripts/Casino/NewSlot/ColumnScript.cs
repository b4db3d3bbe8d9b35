/*
	Script for each column of a slot machine.
	Controls items, positions and manages items and their 
	functioning, such as items in column, items above items etc.
*/
using UnityEngine;
using System.Collections;

public class ColumnScript : MonoBehaviour {
	/// <summary>
	/// Each column keeps exactly this many items, and the list indices 0 to 2 run from top to
	/// bottom.
	/// </summary>
	public static int noOfItemsInAColumn = 3;

	/// <summary>
	/// Every column's Awake overwrites this, so it holds whichever column woke last.
	/// </summary>
	public static ColumnScript instance;

	public int columnIndex;
	internal bool isSpinning = false;
	private bool shouldStopSpinning = false;
	internal int slotItemAnim;

	// Array of all slot items within this column. This is set from the inspector.
	public SlotItemNew[] slotItems;

	// List of all slot items within this column.
	internal ArrayList slotItemList = new ArrayList();


	void Awake () {
		// Class level instance
		instance = this;
	}

    public int GetCurrentSlotIconIndex()
    {
        // Index 1 is the middle row, because MoveLastItem keeps the list ordered top to bottom.
        SlotItemNew middleItem = (SlotItemNew)slotItemList[1];
        return middleItem.animationIndex;
    }

	// Use this for initialization
	void Start () {
		// Call the method PopulateColumn
		PopulateColumn();
	}

    public void Reset()
    {
        for (int i = 0; i < slotItems.Length; i++)
        {
            slotItems[i].SetNewAnim();
        }
    }

	void PopulateColumn(){
		for(int i=0; i < noOfItemsInAColumn; i++){
			Vector3 pos = slotItems[i].transform.localPosition;
			// With a gap of 100, the items sit at y = 100, 0 and -100.
			pos.y = (1 - i) * SlotManager.instance.verticalGap;

			slotItems[i].indexInColumn = i;
			slotItems[i].transform.localPosition = pos;
			slotItemList.Add(slotItems[i]);
		}
	}

	internal void StartSpin(){
		isSpinning = true;
		shouldStopSpinning = false;

		for(int i=0; i < slotItemList.Count; i++){
			((SlotItemNew)slotItemList[i]).spin = true;
		}
		
		// Columns stop 0.2 s apart. With timeOfSpin 2, column 0 stops at 2 s and column 2 at 2.4
		// s.
		Invoke("StopSpin",(SlotManager.instance.timeOfSpin + columnIndex * 0.2f));
	}

	void StopSpin(){
		shouldStopSpinning = true;
	}

	internal void MoveLastItem(){
		((SlotItemNew)slotItemList[noOfItemsInAColumn - 1]).transform.
            localPosition = ((SlotItemNew)slotItemList[0]).transform.localPosition + 
            new Vector3(0, SlotManager.instance.verticalGap, 0);
		
		// Inserting at 0 pushes the old last item to index 3, and removing index 3 drops it, so
		// the count stays at 3.
		slotItemList.Insert(0,((SlotItemNew)slotItemList[noOfItemsInAColumn - 1]));
		slotItemList.RemoveAt(noOfItemsInAColumn - 1 + 1);

		for(int i=0; i < slotItemList.Count; i++){
			((SlotItemNew)slotItemList[i]).indexInColumn = i;
		}

		// A stop request only takes effect at the next wrap, so the column always halts with
		// freshly reordered items.
		if(shouldStopSpinning){
			isSpinning = false;
			// Only column 2 reports completion, since it is scheduled to stop last.
			if(columnIndex == 2){
				SlotManager.instance.OnSpinComplete();
			}
		}
	}
}
