/*
 * Trigger volume that passes entering and leaving coins to their Gold component for delayed
 * removal. Three seconds after an object tagged Cake, meteorolite, Inhale or Pebble enters, it
 * pushes that object 2 units along negative z.
 */
using UnityEngine;
using System.Collections.Generic;

public class BasketColliderDestroy : MonoBehaviour
{
    private Queue<GameObject> _waitingObjects = new Queue<GameObject>();

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(ObjectName.MagicCoinTag) || other.CompareTag(ObjectName.CoinTag))
        {
            other.GetComponent<Gold>().waiteDestroy(1);
        }  
        if (other.CompareTag("Cake") || other.CompareTag("meteorolite") || other.CompareTag("Inhale") || other.CompareTag("Pebble"))
        {
            // Each entry schedules its own Invoke, so queued objects are dequeued in entry order,
            // one per scheduled call.
            _waitingObjects.Enqueue(other.gameObject);
            Invoke("_waiteDestroy", 3f);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(ObjectName.MagicCoinTag) || other.CompareTag(ObjectName.CoinTag))
        {
            other.GetComponent<Gold>().waiteDestroy(2);
        }
    }
    void _waiteDestroy()
    {
        _waitingObjects.Dequeue().transform.position -= Vector3.forward * 2f;
    }
}
