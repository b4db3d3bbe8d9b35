/*
 * Runs a prize-wheel popup: Awake finds the child UI objects by name, initData picks the wheel
 * sprite and reward table for the current RotateType, and a start click begins a free spin that
 * FixedUpdate drives frame by frame. Three seconds later EndRotate picks a reward key, tweens the
 * pointer or wheel onto a random angle inside that reward's range and passes the reward through
 * the tween callback to stopRotate. stopRotate queues the award, shows the result text and
 * schedules closeCanvas, which hides the view. The spin lock lives in
 * StaticData.isPointerRotatStart and isPointerRotatring, not in this object, so other code can see
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Holoville.HOTween;

public class Canvas_Turntable : BaseUI
{
    private static Canvas_Turntable mInstance;
    /// <summary>
    /// Names searched for among this canvas's descendants in Awake; the array positions decide
    /// which field each match fills.
    /// </summary>
    private string[] mFindGameobjectNames = new string[] { ObjectName._Canvas_Turntable_turntable, ObjectName._Canvas_Turntable_show_msg,
    ObjectName._Canvas_Turntable_btn_start};

    /// <summary>
    /// Names searched for only below _turntable, in a second pass that runs only if the first pass
    /// found _turntable.
    /// </summary>
    private string[] mFindGameobjectNames1 = new string[] { ObjectName._Canvas_Turntable_pan, ObjectName._Canvas_Turntable_pointer,
    ObjectName._Canvas_Turntable_panMask};

    private Button btn_start;
    private Text _msg;
    private Transform _turntable;
    private Transform _pan;
    private Image _panSprite;
    private Transform _pointer;

    private Text _msg_btn;

    private Image _panMask;
    private string reslut_msg = string.Empty;
    /// <summary>
    /// Whether stopRotate shows _panMask; EndRotate sets it back to true on each spin and clears it
    /// only in mode four when the reward's mask is negative.
    /// </summary>
    private bool isMask = true;
    private bool isClickBtn;
    /// <summary>
    /// Target offset in degrees for the current spin, chosen inside the reward's [min, max] range.
    /// </summary>
    private float anlge;

    private AudioSource mAudioSource;

    /// <summary>
    /// Selects which of the four modes initData, FixedUpdate and EndRotate use: which sprite and
    /// table, and whether the pointer, the wheel or both turn.
    /// </summary>
    public RotateType myRotateType;
    public enum RotateType
    {
        one,
        two,
        three,
        four,
    }

    public static Canvas_Turntable Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        if (MonoBehaviourSingleton<AdManager>.Instance)
        {
            MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd();
        }

        // Instance returns the most recently awoken canvas, and nothing here clears it.
        mInstance = this;
        mAudioSource = GetComponent<AudioSource>();

        List<Transform> trans = new List<Transform>();
        // Matches are compared by exact name, so a renamed child leaves its field null and the
        // later null checks skip it.
        CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), CachedTransform, ref trans);
        for (int i = 0; i < trans.Count; i++)
        {
            if (trans[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
            {
                _turntable = trans[i];
            }
            else if (trans[i].name.CompareTo(mFindGameobjectNames[1]) == 0)
            {
                _msg = trans[i].GetComponent<Text>();
            }
            else if (trans[i].name.CompareTo(mFindGameobjectNames[2]) == 0)
            {
                btn_start = trans[i].GetComponent<Button>();
            }
        }
        if (btn_start)
        {
            btn_start.onClick.AddListener(OnClickStart);
            // _msg_btn is set only when btn_start exists, yet initData, OnClickStart and EndRotate
            // use it without a check.
            _msg_btn = btn_start.transform.FindChild(ObjectName._Canvas_Turntable_tooltip).GetComponent<Text>();
        }

        if (_turntable)
        {
            List<Transform> trans1 = new List<Transform>();
            CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames1), _turntable, ref trans1);
            for (int i = 0; i < trans1.Count; i++)
            {
                if (trans1[i].name.CompareTo(mFindGameobjectNames1[0]) == 0)
                {
                    _pan = trans1[i];
                }
                else if (trans1[i].name.CompareTo(mFindGameobjectNames1[1]) == 0)
                {
                    _pointer = trans1[i];
                }
                else if (trans1[i].name.CompareTo(mFindGameobjectNames1[2]) == 0)
                {
                    _panMask = trans1[i].GetComponent<Image>();
                }
            }
        }

        if (_pan)
        {
            _panSprite = _pan.GetComponent<Image>();
        }
    }

    /// <summary>
    /// The free spin before the eased tween: it runs only while isClickBtn is true, from the click
    /// until EndRotate clears it about 3 seconds later.
    /// </summary>
    void FixedUpdate()
    {
        if (isClickBtn)
        {
            // Called each fixed step so the spin sound starts if it is not playing; pitch and
            // volume go back to 1 because EndRotate's AudioTo fade lowers them.
            PlayAudio();
            mAudioSource.pitch = 1f;
            mAudioSource.volume = 1f;
            _msg.text = string.Empty;
            switch (myRotateType)
            {
                case RotateType.one:
                    // Scaling by Time.deltaTime turns the vector into degrees per second, so the
                    // pointer turns clockwise at 1000 degrees per second.
                    _pointer.transform.Rotate(new Vector3(0, 0, -1000) * Time.deltaTime);
                    break;
                case RotateType.two:
                    _pointer.transform.Rotate(new Vector3(0, 0, -1000) * Time.deltaTime);
                    break;
                case RotateType.three:
                    _pan.transform.Rotate(new Vector3(0, 0, -700) * Time.deltaTime);
                    break;
                case RotateType.four:
                    _pointer.transform.Rotate(new Vector3(0, 0, -1000) * Time.deltaTime);
                    // In mode four the wheel turns counter-clockwise at 700 degrees per second
                    // against the clockwise pointer.
                    _pan.transform.Rotate(new Vector3(0, 0, 700) * Time.deltaTime);
                    break;
                default: break;
            }
        }
    }

    private void PlayAudio()
    {
         // Stops the sound when the "sound" pref is 1 and starts it in any other case, including
         // when the key has never been stored and GetInt returns 0.
         if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (mAudioSource.isPlaying)
            {
                mAudioSource.Stop();
            }
        }
        else
        {
            if (!mAudioSource.isPlaying)
            {
                mAudioSource.volume = 1;
                // Loads the clip only when the source is idle, so the repeated calls from
                // FixedUpdate and InvokeRepeating do not restart it.
                mAudioSource.clip = InitResources.Instance.audioClips[16];
                mAudioSource.Play();
            }
        }
    }

    /// <summary>
    /// Resets the popup for a new spin: shows the start button, hides the mask and sets the wheel
    /// sprite whose panSprites index matches the mode.
    /// </summary>
    public void initData()
    {
        btn_start.gameObject.SetActive(true);
        _msg_btn.text = string.Empty;
        _panMask.gameObject.SetActive(false);
        switch (myRotateType)
        {
            case RotateType.one:
                _panSprite.sprite = InitResources.Instance.panSprites[0];
                // A reward table is loaded only when its dictionary is empty, so it is read once
                // and kept in StaticData; EndRotate indexes these dictionaries by reward key.
                if (StaticData.mNeedleDic.Count <= 0)
                {
                   LoadXmlMgr.GetInstance().XMLoadForReader("needle", 1);
                }
                break;
            case RotateType.two:
                _panSprite.sprite = InitResources.Instance.panSprites[1];
                if (StaticData.mNeedleDic1.Count <= 0)
                {
                  LoadXmlMgr.GetInstance().XMLoadForReader("needle1", 2);
                }
                break;
            case RotateType.three:
                _panSprite.sprite = InitResources.Instance.panSprites[2];
                if (StaticData.mNeedleDic2.Count <= 0)
                {
                    LoadXmlMgr.GetInstance().XMLoadForReader("needle2", 3);
                }
                break;
            case RotateType.four:
                _panSprite.sprite = InitResources.Instance.panSprites[3];
                if (StaticData.mNeedleDic3.Count <= 0)
                {
                    LoadXmlMgr.GetInstance().XMLoadForReader("needle3", 4);
                }
                break;
            default: break;
        }
    }

    void OnClickStart()
    {
        // Both StaticData flags must be clear, so a click during a spin leaves the state
        // unchanged.
        if (!StaticData.isPointerRotatring && !StaticData.isPointerRotatStart)
        {
            _msg_btn.text = string.Empty;
            StaticData.isPointerRotatStart = true;
            StaticData.isPointerRotatring = true;
            isClickBtn = true;
        }

        // EndRotate is scheduled on every click, even a blocked one; its own check on isClickBtn,
        // which its first run clears, makes an extra call do nothing.
        this.Invoke("EndRotate",3);
    }

    void EndRotate()
    {
        // All three flags are still set only if this spin came from OnClickStart and has not yet
        // been ended.
        if (StaticData.isPointerRotatring && StaticData.isPointerRotatStart && isClickBtn)
        {
            isMask = true;
            _panMask.gameObject.SetActive(false);
            _msg_btn.text = string.Empty;

            switch (myRotateType)
            {
                case RotateType.one:

                    // Repeats PlayAudio every 0.1 s while AudioTo fades volume to 0.1 and pitch to
                    // 0.5 over 3 s; stopAudio cancels both after those 3 s.
                    InvokeRepeating("PlayAudio", 0f, 0.1f);      //调用循环函数
                    iTween.AudioTo(gameObject, 0.1f, 0.5f, 3f);
                    Invoke("stopAudio", 3f);
                    isClickBtn = false;
                    // isPointerRotatring stays true until stopRotate, so new clicks remain blocked
                    // while the eased tween runs.
                    StaticData.isPointerRotatStart = false;

                    int top = 0;
                    int count = UnityEngine.Random.Range(1, 5);
                    AwardPack pack = MyMessageType.getJiangLiType(3);
                    // The key from pan_Probabiliyi(1) sets the count: 12 or more gives count 1,
                    // and any other key gives an int in 10..29, since Unity's int Random.Range
                    // excludes the upper bound.
                    top = GetProbability.Instance.pan_Probabiliyi(1);
                    if (top >= 12)
                    {
                        count = 1;
                    }
                    else
                    {
                        count = Random.Range(10,30);
                    }
                    if (top != 0)
                    {
                        // Only keys 1 to 5 are kept in this mode; a key of 14, for example, gets
                        // count 1, is reset to 0 and is replaced by 25, 26 or 27.
                        if (top < 1 || top > 5)
                        {
                            top = 0;
                        }
                    }
                    if (top == 0)
                    {
                        top = UnityEngine.Random.Range(25, 28);
                      
                    }
                    
                    AwardData data = StaticData.mNeedleDic[top];
                    // Float Random.Range includes both ends, so the stop angle can equal data.min
                    // or data.max.
                    anlge = UnityEngine.Random.Range(data.min, data.max);
                    _panMask.transform.localEulerAngles = new Vector3(0, 0, data.mask);
                    // The pointer tweens over 5 s to -1080 + anlge, three full clockwise turns
                    // past the reward's angle, with EaseOutQuint slowing it at the end; stopRotate
                    // gets the mode code 3, the table's top value and count.
                    HOTween.To(_pointer, 5, new TweenParms()
                           .Prop("rotation", new Vector3(0, 0, -360 * 3 + anlge))
                           .Ease(EaseType.EaseOutQuint)
                           .OnStepComplete(stopRotate, new object[] { 3, data.top, count }));
                    // Keys above 24 show the bare name; smaller keys get a "1 " prefix.
                    if (top > 24)
                    {
                        reslut_msg = data.name;
                    }
                    else
                    {
                        reslut_msg = 1 + " " + data.name;
                    }

                    pack = null;
                    break;
                case RotateType.two:
                    InvokeRepeating("PlayAudio", 0f, 0.1f);      //调用循环函数
                    iTween.AudioTo(gameObject, 0.1f, 0.5f, 3f);          
                    Invoke("stopAudio", 3f);
                    isClickBtn = false;
                    StaticData.isPointerRotatStart = false;

                    int top2 = 0;
                    int count2 = UnityEngine.Random.Range(1, 5);
                    AwardPack pac2 = MyMessageType.getJiangLiType(4);
                    top2 = GetProbability.Instance.pan_Probabiliyi(2);

                    if (top2 >= 12)
                    {
                        count2 = 1;
                    }
                    else
                    {
                        count2 = Random.Range(3, 20);
                    }

                    if (top2 != 0)
                    {
                        // Mode two keeps only keys 6 to 12 and replaces any other key with 28 or
                        // 29; keys below 12 get a count in 3..19, and 12 gets 1.
                        if (top2 < 6 || top2 > 12)
                        {
                            top2 = 0;
                        }
                    }
                    if (top2 == 0)
                    {
                        top2 = UnityEngine.Random.Range(28, 30);
                       
                    }
                    
                    AwardData data2 = StaticData.mNeedleDic1[top2];
                    anlge = UnityEngine.Random.Range(data2.min, data2.max);
                    _panMask.transform.localEulerAngles = new Vector3(0, 0, data2.mask);
                    HOTween.To(_pointer, 5, new TweenParms()
                             .Prop("rotation", new Vector3(0, 0, -360 * 3 + anlge))
                             .Ease(EaseType.EaseOutQuint)
                             .OnStepComplete(stopRotate, new object[] { 4, data2.top, count2 }));

                    if (top2 > 24)
                    {
                        reslut_msg = data2.name;
                    }
                    else
                    {
                        reslut_msg = 1 + " " + data2.name;
                    }
                    pac2 = null;
                    break;
                case RotateType.three:
                    InvokeRepeating("PlayAudio", 0f, 0.1f);      //调用循环函数
                    iTween.AudioTo(gameObject, 0.1f, 0.5f, 3f);
                    Invoke("stopAudio", 3f);
                    isClickBtn = false;
                    StaticData.isPointerRotatStart = false;

                    int top3 = 0;
                    int count3 = 1;
                    AwardPack pack3 = MyMessageType.getJiangLiType(5);
                    top3 = GetProbability.Instance.pan_Probabiliyi(3);

                    if (top3 >= 12)
                    {
                        count3 = 1;
                    }
                    else
                    {
                        count3 = 1;
                    }
                    if (top3 != 0)
                    {
                        // Mode three keeps only keys 12 to 16, falls back to 30, 31 or 32, and its
                        // count is 1 on both branches.
                        if (top3 < 12 || top3 > 16)
                        {
                            top3 = 0;
                        }
                    }
                    if (top3 == 0)
                    {
                        top3 = UnityEngine.Random.Range(30, 33);
                       
                    }
                    
                    AwardData data3 = StaticData.mNeedleDic2[top3];
                    anlge = UnityEngine.Random.Range(data3.min, data3.max);
                    _panMask.transform.localEulerAngles = new Vector3(0, 0, data3.mask);

                    // Here the wheel, not the pointer, is tweened onto the angle, and its tween
                    // sends mode code 5 to stopRotate.
                    HOTween.To(_pan, 5, new TweenParms()
                         .Prop("rotation", new Vector3(0, 0, -360 * 3 + anlge))
                         .Ease(EaseType.EaseOutQuint)
                         .OnStepComplete(stopRotate, new object[] { 5, data3.top, count3 }));
                    if (top3 > 24)
                    {
                        reslut_msg = data3.name;
                    }
                    else
                    {
                        reslut_msg = 1 + " " + data3.name;
                    }
                    pack3 = null;
                    break;
                case RotateType.four:
                    InvokeRepeating("PlayAudio", 0f, 0.1f);      //调用循环函数
                    iTween.AudioTo(gameObject, 0.1f, 0.5f, 3f);
                    Invoke("stopAudio", 3f);
                    isClickBtn = false;
                    StaticData.isPointerRotatStart = false;
                    // Both arguments are ints, so min is a whole degree from 0 to 359 and shifts
                    // both wheel and pointer by the same random amount.
                    float min = UnityEngine.Random.Range(0, 360);

                    int top4 = 0;
                    int count4 = 1;
                    AwardPack pack4 = MyMessageType.getJiangLiType(6);
                    // NewPan replaces the probability call used by the other modes; a 0 result
                    // becomes a random key from 33 to 40.
                    top4 = GetProbability.Instance.NewPan();
                   
                    if (top4 == 0)
                    {
                        top4 = UnityEngine.Random.Range(33, 41);
                      
                    }
                    AwardData data4 = StaticData.mNeedleDic3[top4];
                    // The wheel target is the reward range shifted by min, so where wheel and
                    // pointer rest relative to each other comes from the reward range alone, while
                    // their absolute resting positions vary.
                    anlge = UnityEngine.Random.Range(data4.min + min, data4.max + min);
                    // A negative mask value means no mask for this reward, so the mask is left
                    // unrotated and stopRotate will not show it.
                    if (data4.mask < 0)
                    {
                        isMask = false;
                    }
                    else 
                    {
                        _panMask.transform.localEulerAngles = new Vector3(0, 0, data4.mask);
                    }
                    // The wheel turns counter-clockwise over 4.5 s through iTween and the pointer
                    // clockwise over 5 s through HOTween, so only the pointer tween's callback
                    // ends the spin.
                    iTween.RotateTo(_pan.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 360 * 3 + anlge),
                        "time", 4.5f, "easetype", iTween.EaseType.easeOutQuint));   
                    HOTween.To(_pointer, 5, new TweenParms()
                            .Prop("rotation", new Vector3(0, 0, -360f * 3 + min))
                            .Ease(EaseType.EaseOutQuint)
                            .OnStepComplete(stopRotate, new object[] { 6, data4.top, count4 }));

                    if (top4 > 24)
                    {
                        reslut_msg = data4.name;
                    }
                    else
                    {
                        reslut_msg = 1 + " " + data4.name;
                    }
                    pack4 = null;
                    break;
                default: break;
            }
        }
        
    }
    /// <summary>
    /// Called 3 s after EndRotate, so the repeated PlayAudio calls and the sound stop before the 5
    /// s tween ends.
    /// </summary>
    void stopAudio()
    {
        CancelInvoke("PlayAudio");
        if (mAudioSource.isPlaying)
        {
            mAudioSource.Stop();
        }
    }

    /// <summary>
    /// Runs when the spin tween completes a step; it cancels the sound a second time in case it is
    /// still running.
    /// </summary>
    void stopRotate(TweenEvent e)
    {
        if (isMask)
        {
            _panMask.gameObject.SetActive(true);
        }
        
        CancelInvoke("PlayAudio");
        if (mAudioSource.isPlaying)
        {
            mAudioSource.Stop();
        }
        
        // The parms array is the object[] built in EndRotate: the mode code (3 to 6), the table's
        // top value and the count, all boxed ints.
        int awardType = (int)e.parms[0];
        int daoJuType = (int)e.parms[1];
        int daoJuCount = (int)e.parms[2];

        // Only top values below 25 are queued as awards; 25 and above give a message and no award.
        if (daoJuType < 25)
        {
            takeAward(awardType, daoJuType, daoJuCount);
        }
        
        AudioManager.Instance.PlayAudio(17, this.transform.position, 30f);     
        _msg.text = reslut_msg;
        _msg_btn.text = string.Empty;
        btn_start.gameObject.SetActive(false);
        // Clearing this flag together with isPointerRotatStart, already cleared in EndRotate, lets
        // OnClickStart accept the next spin.
        StaticData.isPointerRotatring = false;
        // The 1.5 s delay leaves the result visible before closeCanvas decides whether to hide.
        Invoke("closeCanvas", 1.5f);
    }

    private void takeAward(int awardType, int daoJuType, int daoJuCount)
    {
        AwardPack awardPack = new AwardPack();
        // Each value is cast to short, so ints beyond the short range wrap.
        awardPack.awardType = (short)awardType;
        awardPack.daoJuType = (short)daoJuType;
        awardPack.daoJuCount = (short)daoJuCount;
        // Awards are only queued here; whatever reads panAwardPack grants them.
        StaticData.panAwardPack.Enqueue(awardPack);
    }

    private void closeCanvas()
    {      
        StaticData.isPlayAnimator = false;
        if (StaticData.awardAnimaQueue.Count > 0)
        {            
            // When award animations are pending, the view hides only if the next queued type is
            // below 2, and otherwise stays open for the next spin.
            if (StaticData.awardAnimaQueue.Peek() < 2)
            {
                ViewMgr.Instance.HideView(ObjectName._Canvas_Turntable);
               
            }
            // The wheel and pointer go back to zero rotation only when the next queued award type
            // differs from the current one; otherwise they keep their final angles.
            if (StaticData.currentAwardType != StaticData.awardAnimaQueue.Peek())
            {
                _pan.eulerAngles = Vector3.zero;
                _pointer.eulerAngles = Vector3.zero;
            }
        }
        else
        {
            ViewMgr.Instance.HideView(ObjectName._Canvas_Turntable);
        }
    }


    public override void OnShow()
    {
        _msg.text = string.Empty;
        StaticData.currentGameState = StaticData.GameState.Turntable;
    }    

    /// <summary>
    /// Resets the rotations whenever the canvas is disabled, so the next showing starts with both
    /// parts upright.
    /// </summary>
    void OnDisable()
    {
        _pan.eulerAngles = Vector3.zero;
        _pointer.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Returns the game state that OnShow replaced with Turntable.
    /// </summary>
    public override void OnHide()
    {
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }
}
