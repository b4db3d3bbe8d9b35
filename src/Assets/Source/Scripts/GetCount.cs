/*
 * Pooled floating "item gained" label with the same life cycle as AwardMsg. Enabling it resets the
 * colours, grows it to full scale over 0.5 seconds, moves it under Canvas_getCount and schedules
 * its return to MyPool after 2 seconds. Meanwhile Update raises it one unit per frame and fades it
 * after a random delay. Show fills in the icon and amount.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物品获取飘字
/// </summary>
public class GetCount : MonoBehaviour 
{
    private Transform mTransform;

    public Image daoju;
    public Image num_0;
    public Image num_1;
    public Text text;

    private GameObject _Canvas_getCount;

    void Awake() 
    {
        mTransform = transform;

        _Canvas_getCount = GameObject.FindWithTag("Canvas_getCount");

    }

    void OnEnable()
    {
        daoju.color = new Color(255, 255, 255, 1);
        num_0.color = new Color(255, 255, 255, 1);
        num_1.color = new Color(255, 255, 255, 1);
        text.color = new Color(0, 0, 0, 1);
       
        alpha = 1;
        Invoke("DestroyThis", 2);
        iTween.ScaleTo(gameObject,new Vector3(1,1,1),0.5f);
        mTransform.SetParent(_Canvas_getCount.transform, true);
        Invoke("waite", Random.Range(0.5f, 2));
    }

    private void waite() 
    { 
        isChangeColor = true;
    }

    float alpha =1;
    void Update() 
    {
        move();
        if (isChangeColor) 
        {
            alpha -= 0.015f;
            daoju.color = new Color(255, 255, 255, alpha);
             
            num_0.color = new Color(255, 255, 255, alpha);
            num_1.color = new Color(255, 255, 255, alpha);
            text.color = new Color(0, 0, 0, alpha);
        }

    }

    private bool isChangeColor;

    void OnDisable()
    {
        mTransform.localScale = new Vector3(0, 0, 0);
        isChangeColor = false;
        CancelInvoke();

    }

    void DestroyThis()
    {
        MyPool.ReturnObject(gameObject);
    }

    private void move()
    {
        mTransform.position += Vector3.up * 1f;
    }

    public void Show(GameObject go) 
    {
        if (go.CompareTag(ObjectName.CoinTag)) 
        {
            // The value comes from the text after the underscore in the coin's name and is
            // multiplied by the current double type as an int. For example, "Coin_5" under a
            // double type of 2 shows "+10". Objects with other tags leave the previous sprite and
            // text unchanged.
            int coincount = int.Parse(go.name.Split('_')[1]);
            daoju.sprite = InitResources.Instance.AnimSprites[5];
            text.text = "+" + coincount * (int)GameLogic.Instance.CurDoubleType;
        }
            
    }
    /// <summary>
    /// Pool listener: it activates the object handed back on success and does nothing on failure.
    /// </summary>
    public class LoadCallback : MyPool.IGetAssetListener
    {
        #region IGetAssetListener 成员

        public void Succeed(GameObject go)
        {
            go.SetActive(true);
        }

        public void Failure()
        {
        }

        #endregion
    }
}
