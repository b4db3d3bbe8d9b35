/*
 * Pooled floating award message. Each enable resets the colours, scales the object to 2.5 wide,
 * moves it under the Canvas_getCount canvas at a fixed spot and schedules its return to MyPool
 * after 2 seconds. Update raises it one unit per frame and fades it after a random 0.5 to 2 second
 * delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardMsg : MonoBehaviour 
{
    private Transform mTransform;
    private GameObject _Canvas_getCount;

    public Image bg;
    public Image msg;

    private bool isChangeColor;

    void Awake() 
    {
        mTransform = transform;

        _Canvas_getCount = GameObject.FindWithTag("Canvas_getCount");

    }


    void OnEnable() {
        bg.color = new Color(60/255f,60/255f,60/255f, 1);
        msg.color = new Color(255,255,255, 1);
       
        alpha = 1;
        Invoke("DestroyThis", 2);
        iTween.ScaleTo(gameObject,new Vector3(2.5f,1,1),0.5f);
        mTransform.SetParent(_Canvas_getCount.transform, true);
        Invoke("waite", Random.Range(0.5f, 2));
        mTransform.position = new Vector3(0,-415,0);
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
            // The fade is per frame, not per second: from alpha 1, about 67 frames reach zero,
            // unless the 2-second return comes first.
            alpha -= 0.015f;
            bg.color = new Color(60/255f,60/255f,60/255f, alpha);
            msg.color = new Color(255,255,255,alpha);
        }

    }

    void OnDisable()
    {
        // A zero scale plus CancelInvoke lets the next reuse start from nothing, so the ScaleTo in
        // OnEnable grows it again.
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
}
