/*
 * Plays the "Collection_Lose" clip, loaded through ResourceManager on every qualifying entry, when
 * a cake, meteorolite, inhale, pebble or item object enters this trigger.
 */
using UnityEngine;

public class BorderDwon : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Cake") 
            || other.gameObject.CompareTag("meteorolite") 
            || other.gameObject.CompareTag("Inhale")
            || other.gameObject.CompareTag("Pebble")
            ||other.gameObject.CompareTag("Item") 
            )
        {
           AudioClip clip = ResourceManager.Load<AudioClip>(ResourceType.Sound, "Collection_Lose");
           AudioManager.Instance.PlayAudio(clip); 
        }
    }
}
