/*
 * Plays a landing sound when a tagged object hits this collider with a relative speed above 2.
 * Coins choose a loud or a quiet clip by their face value, while cake, meteorolite and inhale
 * objects share one clip and pebbles use another at a higher volume.
 */
using UnityEngine;

public class AtPanel : MonoBehaviour 
{
    void OnCollisionEnter(Collision col) 
    {
        if (col.gameObject.CompareTag(ObjectName.CoinTag) 
            || col.gameObject.CompareTag(ObjectName.MagicCoinTag)) 
        {
            // The coin value is the text after the first underscore in the object's name, so
            // "Coin_10" parses to 10 and takes the big clip, while "Coin_5" takes the small one; a
            // name without an underscore throws here.
            int coincount = int.Parse(col.gameObject.name.Split('_')[1]);
            if (coincount >= 10)
            {
                if (col.relativeVelocity.magnitude > 2f)
                {
                    AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_big, col.transform.position, 1f);
                }
            }
            else
            {
                if (col.relativeVelocity.magnitude > 2f)
                {
                    AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_small, col.transform.position, 0.1f);
                }
            }

        }
        if (col.gameObject.CompareTag("Cake")
            || col.gameObject.CompareTag("meteorolite")
            || col.gameObject.CompareTag("Inhale") )
        {
            
            if (col.relativeVelocity.magnitude > 2f)
            {
                AudioManager.Instance.PlayAudio(Audio_Type.Biscuit, col.transform.position, 1f);
            }
        }

        if (col.gameObject.CompareTag("Pebble"))
        {
            if (col.relativeVelocity.magnitude > 2f)
            {
                AudioManager.Instance.PlayAudio(Audio_Type.stoneFall, col.transform.position, 2f);
            }
        }
    }
}
