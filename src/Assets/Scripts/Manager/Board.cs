/*
 * Raises a board through the Animator for a timed period. MoveUp adds time to
 * StaticData.boardTime, and Update counts it down and calls MoveDown once it goes below zero.
 * MoveDown sets StaticData.isBoarding, and isBording clears it.
 */
using UnityEngine;

public class Board : MonoBehaviour
{
    private static Board mInstance;
    public static Board Instance { get { return mInstance; } }
    private Animator mAnimator;
    private bool isUp;//是否需要往下归位
    private AudioSource mAudioSource;
    
    void Awake()
    {
        mInstance = this;
        mAnimator = GetComponent<Animator>();
        mAudioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (isUp)
        {
            StaticData.boardTime -= Time.deltaTime;
            if (StaticData.boardTime < 0)
            {
                isUp = false;
                StaticData.boardTime = 0;
                MoveDown();
            }
        }
    }

    public void MoveUp()
    {
        // Calls add to the time rather than reset it. With 5 s left, another call leaves 20 s plus
        // the collection buff.
        StaticData.boardTime += 15 + MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionBuffResult(CollectionBuffType.BoardTime);
        mAnimator.SetBool("isUp", true);
        isUp = true;
    }

    private void MoveDown()
    {
        StaticData.isBoarding = true;
        mAnimator.SetBool("isUp", false);
        PlayerAnimator.Instance._playAttack(17);
    }

    public void isBording()
    {
        StaticData.isBoarding = false;
    }

    public void playLaBaAnim()
    {
        ViewMgr.Instance.ShowView(ObjectName._canvas_LaBa, null, null, true);
    }
}
