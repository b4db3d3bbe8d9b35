/*
 * Plays a horn animation with sound when shown: OnShow calls Play, which ignores repeat calls
 * while the animator's isPlay flag is set, and after six seconds stopPlay clears the flag and
 * hides the panel.
 */
using UnityEngine.UI;
using UnityEngine;


    public class Canvas_LaBa : BaseUI
    {
        private Animator _laba_Anim;
        private static Canvas_LaBa mInstance;

        private AudioSource mAudioSource;
        public static Canvas_LaBa Instance
        {
            get
            {
                return mInstance;
            }
        }

        private void Awake()
        {
            mInstance = this;
            mAudioSource = GetComponent<AudioSource>();
            _laba_Anim= CachedTransform.FindChild("laba").GetComponent<Animator>();
        }

        public void Play()
        {
            // The isPlay flag stops a repeat call from restarting the sound and scheduling a
            // second stopPlay while one is pending.
            if (_laba_Anim.GetBool("isPlay") == true)
            {
                return;
            }
            AudioManager.Instance.PlayAudio(18, CachedTransform.position, 1.0f);
            _laba_Anim.SetBool("isPlay",true);
            this.Invoke("stopPlay", 6f);
        }

        private void stopPlay()
        {
            _laba_Anim.SetBool("isPlay", false);
            ViewMgr.Instance.HideView(ObjectName._canvas_LaBa);
        }
        public override void OnShow()
        {
            Play();
        }
    }
