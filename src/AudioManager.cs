/*
 * Plays a background clip and one-shot sound effects. Nothing plays until
 * StaticData.isCanStartGame is set, and everything is muted while the "sound" preference is 1.
 * Awake records the shared instance, and Start polls PlayBG every 0.1 seconds.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager mInstance;
    public static AudioManager Instance {
        get { return mInstance; }
    }

    private AudioSource audioSource;
    private int playCount;
    private float time;

    void Awake()
    {
        mInstance = this;
        audioSource = GetComponent<AudioSource>();
    }
    void Start()
    {
        InvokeRepeating("PlayBG", 0f, 0.1f);
    }
    public void PlayBG() {
		if (!StaticData.isCanStartGame) {
			return;
		}
		if (PlayerPrefs.GetInt("sound") == 1) {
			if (audioSource.isPlaying) {
				audioSource.Stop();
			}
			playCount = 0;
		}else {
			if(!audioSource.isPlaying) {
				// Only the first increment starts the clip; once it ends, the next poll raises the
				// count to 2, so the clip plays once per cycle.
				playCount++;
				if (playCount<2) {
					audioSource.volume = 0.5f;
					audioSource.clip = InitResources.Instance.audioClips[0];
					audioSource.Play();
				}
			}
		}
		if (playCount>=2) {
			// Ticks once per poll, so 1200 polls at 0.1 seconds is about 120 seconds before the
			// clip may play again.
			time ++;
			if (time>= 1200f) {
				playCount = 0;
				time = 0;
			}
		}
	}
	 
	public void PlayAudio(int type ,Vector3 pos,float volume){
		if (!StaticData.isCanStartGame) {
			return;
		}
		if (PlayerPrefs.GetInt("sound") == 0) {// sound==1 关闭音效 反之开启
			AudioSource.PlayClipAtPoint(InitResources.Instance.audioClips[type], pos, volume);
		}
	}
    public void PlayAudio(AudioClip clip)
    {
        if (!StaticData.isCanStartGame)
        {
            return;
        }
		if (!clip) {
			return;
		}
        if (PlayerPrefs.GetInt("sound") == 0)
        {// sound==1 关闭音效 反之开启
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 0.5f);
        }
    }


}
