/*
 * Keeps the shared StaticData.canJumpObjectList in step with this trigger zone by adding an object
 * of any of eight listed tags when it enters and removing it when it leaves.
 */
using UnityEngine;

public class AtPanelCollderObject : MonoBehaviour {

    void OnTriggerEnter(Collider col) 
    {
        if (col.gameObject.CompareTag(ObjectName.CoinTag) 
            || col.gameObject.CompareTag(ObjectName.MagicCoinTag) 
            || col.gameObject.CompareTag("Cake")
            || col.gameObject.CompareTag("meteorolite")
            || col.gameObject.CompareTag("Inhale")
            || col.gameObject.CompareTag("Item")
            || col.gameObject.CompareTag("Collection")
            || col.gameObject.CompareTag("Pebble")) 
        {
            StaticData.canJumpObjectList.Add(col.gameObject);
        }
    }

    void OnTriggerExit(Collider col) 
    {
        if (col.gameObject.CompareTag(ObjectName.CoinTag) 
            || col.gameObject.CompareTag(ObjectName.MagicCoinTag)
            || col.gameObject.CompareTag("Cake")
            || col.gameObject.CompareTag("meteorolite")
            || col.gameObject.CompareTag("Inhale")
            || col.gameObject.CompareTag("Item")
            || col.gameObject.CompareTag("Collection")
            || col.gameObject.CompareTag("Pebble"))
        {
            // This tag test has to match the one in OnTriggerEnter; a tag listed only on entry
            // would leave its objects in the list after they exit.
            StaticData.canJumpObjectList.Remove(col.gameObject);
        }
    }
}
