/*
 * Tracks coins and items that touch the board and, while any are present, pushes them toward
 * negative z by 0.02 units every 0.05 s. A repeating IsStay call starts with the first object and
 * is cancelled once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Board_Stay : MonoBehaviour
{
    private List<GameObject> objectsOnBoard = new List<GameObject>();

    void IsStay()
    {
        // Objects no longer active in the hierarchy are pruned before they are moved.
        objectsOnBoard.RemoveAll(g => !g.activeInHierarchy);
        if (objectsOnBoard.Count == 0)
        {
            CancelInvoke("IsStay");
        }
        foreach (GameObject g in objectsOnBoard)
        {
            g.transform.position -= Vector3.forward * 0.02f;
        }
    }

    void OnCollisionEnter(Collision col)//进入碰撞
    {
        if (PlayerPrefs.GetInt("playerGuide") != 1)
        {
            return;
        }
        if (col.gameObject.CompareTag(ObjectName.CoinTag) || col.gameObject.CompareTag(ObjectName.MagicCoinTag) ||
            col.gameObject.CompareTag("Cake") || col.gameObject.CompareTag("meteorolite") ||
            col.gameObject.CompareTag("Inhale") || col.gameObject.CompareTag("Pebble"))
        {
            objectsOnBoard.Add(col.gameObject);
            // Only the first addition starts the repeating call, so a second timer is never
            // stacked on the first.
            if (objectsOnBoard.Count == 1)
            {
                InvokeRepeating("IsStay", 0.05f, 0.05f);
            }
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (objectsOnBoard.Remove(col.gameObject) && objectsOnBoard.Count == 0)
        {
            CancelInvoke("IsStay");
        }
    }
}
