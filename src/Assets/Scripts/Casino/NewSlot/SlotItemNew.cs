/*
  Script that manages a single slot item 
  Has all functionality related to a slot item, 
*/

using UnityEngine;
using UnityEngine.UI;

public class SlotItemNew : MonoBehaviour  {

    private ColumnScript myColumnScript; 
    public int indexInColumn;
    public int animationIndex;

    // The type of this item
    public SlotItemType itemType = SlotItemType.Normal;


    // Cached reference to the transform component of this object
    private Transform myTransform;

    internal bool spin = false;

    public int ColumnIndex = 0;

    void Start(){
        myTransform = transform;
        // The item's parent must carry a ColumnScript.
        myColumnScript = transform.parent.GetComponent<ColumnScript>();
    }

    void Update(){
        // update occurs only when we need to show the spin.
        if(!spin){
            return;
        }

        if(!myColumnScript.isSpinning){
            // This changes iTween's global default ease, which affects later tweens that name no
            // ease type.
            iTween.Defaults.easeType = iTween.EaseType.elastic;

            Vector3 pos = new Vector3(transform.localPosition.x,
                SlotManager.instance.verticalGap + indexInColumn * (-(SlotManager.instance.verticalGap)), transform.localPosition.z);
            iTween.MoveTo(gameObject, iTween.Hash("position",pos,"islocal",true,"time",1.0f));
            // Cleared so that the snap happens once. Only StartSpin sets it again.
            spin = false;
            return;
        }

        // Move the item down at the defined spin speed
        myTransform.localPosition -= new Vector3(0,SlotManager.instance.spinSpeed * Time.deltaTime,0); 

        // If item moves out of the visible window on the down side, reset it above the first item
        if(myTransform.localPosition.y < -100){
            // A new symbol is picked before the item is moved to the top, so the change happens
            // out of view.
            SetNewAnim();
            myColumnScript.MoveLastItem();
        }
    }

    internal void SetNewAnim(){
        animationIndex = SlotManager.instance.GetRandomSlotLabelByColumn(this.ColumnIndex);
        RawImage image = GetComponent<RawImage>();
        image.texture = SlotManager.instance.GetSlotTextureByIndex(animationIndex);
    }
}
