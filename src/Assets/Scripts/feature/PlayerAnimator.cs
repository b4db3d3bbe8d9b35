/*
 * Drives a character's Animator through four bool parameters (cry, attack, laugh, anger) and
 * exposes itself through a static Instance set in Awake. Each play method clears the other flags
 * through CloseAnima before setting its own, and an active attack blocks cry, laugh and anger. Cry
 * and laugh switch off after 3 seconds and each has a 5 second cooldown, while attack stays on
 * until every registered attack type is released. Apart from this, changePos moves the character
 * to one of two poses 10 seconds after Awake and then every 20 seconds, but only while no flag is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAnimator : MonoBehaviour
{
    private Animator mAnim;
    private Transform mTrans;
    private GameObject mGameObject;
    private bool cry_cd = false;
    private bool laugh_cd = false;
    private static PlayerAnimator mInstance = null;


    /// <summary>
    /// 实例获取
    /// </summary>
    public static PlayerAnimator Instance
    {
        get { return mInstance; }
    }

    Vector3 pos_1 = new Vector3(-4.88f, 8.44f, 3.2f);
    Vector3 rot_1 = new Vector3(0, 0, 3.32f);
    /// <summary>
    /// The negative x scale mirrors the character for the left-hand pose.
    /// </summary>
    Vector3 scale_1 = new Vector3(-1.8f, 1.8f, 1.8f);
    Vector3 pos_2 = new Vector3(5.16f, 8.48f, 4.05f);
    Vector3 rot_2 = new Vector3(0, 0, 357.78f);
    Vector3 scale_2 = new Vector3(1.8f, 1.8f, 1.8f);

    string _cry = "isCry";
    string _attrck = "isAttack";
    string _laugh = "isLaugh";
    string _anger = "isAnger";
    float animCD = 5;

    void Awake()
    {
        mInstance = this;
        mAnim = GetComponent<Animator>();
        mTrans = transform;
        mGameObject = gameObject;
        Invoke("changePos", 10);
    }


    void changePos()
    {

        // Repositioning is skipped while any animation flag is set, but the next check is still
        // scheduled.
        if (mAnim.GetBool(_cry) || mAnim.GetBool(_attrck) || mAnim.GetBool(_laugh) || mAnim.GetBool(_anger)) { }
        else
        {
            // The integer Random.Range excludes its upper bound, so side is 0 or 1.
            int side = Random.Range(0, 2);
            if (side == 0)
            {
                mTrans.localPosition = pos_1;
                mTrans.localEulerAngles = rot_1;
                mTrans.localScale = scale_1;
            }
            else if (side == 1)
            {
                mTrans.localPosition = pos_2;
                mTrans.localEulerAngles = rot_2;
                mTrans.localScale = scale_2;
            }

        }
        Invoke("changePos", 20);

    }

    /// <summary>
    /// 喷射哭
    /// </summary>
    public void playCry()
    {

        if (mAnim.GetBool(_attrck))
            return;

        if (cry_cd)
            return;

        cry_cd = true;

        CloseAnima();

        mAnim.SetBool(_cry, true);
        Invoke("_playCry", 3);

        // animCD (5 s) outlasts the 3 s play time, so the next cry can only start 2 s after the
        // last one ended.
        Invoke("_playCry_cd", animCD);
    }

    void _playCry_cd()
    {
        cry_cd = false;
    }

    void _playCry()
    {
        mAnim.SetBool(_cry, false);

    }

    public void playAttack(int type)
    {
        // StaticData.attackAnim records each attack type that is currently active; only its keys
        // matter here.
        if (!StaticData.attackAnim.ContainsKey(type))
        {
            StaticData.attackAnim.Add(type, 0);
        }

        // CloseAnima would also clear the attack flag, so it runs only when attack is not already
        // playing.
        if (!mAnim.GetBool(_attrck))
        {
            CloseAnima();

            mAnim.SetBool(_attrck, true);
        }


    }

    public void _playAttack(int type)
    {
        if (StaticData.attackAnim.ContainsKey(type))
        {
            StaticData.attackAnim.Remove(type);
        }


        // Attack ends only when the last registered type is released; e.g. with types 1 and 2
        // started, releasing 1 keeps the attack, and releasing 2 then stops it.
        if (StaticData.attackAnim.Count <= 0)
        {
            mAnim.SetBool(_attrck, false);
        }


    }

    /// <summary>
    /// 启动大叫
    /// </summary>
    public void playLaugh()
    {

        // Unlike cry, laugh is also blocked while anger is on.
        if (mAnim.GetBool(_attrck) || mAnim.GetBool(_anger)) { return; }

        if (laugh_cd)
            return;

        laugh_cd = true;

        CloseAnima();

        mAnim.SetBool(_laugh, true);
        Invoke("_playLaugh", 3);

        Invoke("_playLaugh_cd", animCD);
    }

    public void _playLaugh_cd()
    {
        laugh_cd = false;
    }

    public void _playLaugh()
    {
        mAnim.SetBool(_laugh, false);
    }

    /// <summary>
    /// 启动怒吼
    /// </summary>
    public void playAnger()
    {
        // Anger has no timer or cooldown; it stays on until _playAnger or another play method
        // clears it.
        if (mAnim.GetBool(_attrck))
            return;

        CloseAnima();
        mAnim.SetBool(_anger, true);
    }

    public void _playAnger()
    {
        mAnim.SetBool(_anger, false);
    }

    void CloseAnima()
    {
        mAnim.SetBool(_cry, false);
        mAnim.SetBool(_laugh, false);
        mAnim.SetBool(_attrck, false);
        mAnim.SetBool(_anger, false);
    }
}
