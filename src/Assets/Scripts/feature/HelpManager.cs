/*
 * Runs a swipeable help carousel that pages through HelpSprites using three Image objects sitting
 * at fixed left, middle and right slots, whose positions are captured in Awake. A one-finger swipe
 * in Update changes CurrentIndex. ActionMove then tweens the objects one slot over with iTween,
 * and the CurrentPos coroutine snaps them into place, rotates gameObjectArrays and calls
 * ChangeSprite to load the page now in reach on the far side. StaticData.isCanTouchMove is cleared
 * when a slide starts and set again by the coroutine, so swipes are ignored while a slide runs.
 * Show_Bar highlights the current page in a row of indicator children, and OnEnable returns
 * everything to page 0 each time the panel opens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class HelpManager : MonoBehaviour
{
    public GameObject item_1, item_2, item_3;
    /// <summary>
    /// References into gameObjectArrays for the objects now at the left, middle and right slots;
    /// reassigned after every slide.
    /// </summary>
    GameObject _formerObject, _currentObject, _nextObject;
    /// <summary>
    /// Slot positions, stored once in Awake before anything moves so Reset can restore them.
    /// </summary>
    Vector3 _formerPos, _currentPos, _nextPos;


    public Sprite[] HelpSprites;

    private int minIndex = 0;
    /// <summary>
    /// Last valid page, HelpSprites.Length - 1; with 3 sprites this is 2, so CurrentIndex runs from
    /// 0 to 2.
    /// </summary>
    private int maxIndex;
    private int CurrentIndex = 0;
    /// <summary>
    /// Screen position where the current touch began, compared with the end position to pick the
    /// swipe direction.
    /// </summary>
    Vector2 touchfirst = Vector2.zero;
    Vector2 touchSecond = Vector2.zero;
    public Transform bar_trans;
    public Button cancle_Btn;
    GameObject[] gameObjectArrays = new GameObject[3];

    List<Transform> bars = new List<Transform>();

    void Awake()
    {
        if (bar_trans)
        {
            for (int i = 0; i < bar_trans.childCount; i++)
            {
                // Each child is one page indicator; Show_Bar indexes this list by CurrentIndex, so
                // it needs at least as many children as there are sprites.
                bars.Add(bar_trans.GetChild(i));
            }
        }

        gameObjectArrays[0] = item_1;
        gameObjectArrays[1] = item_2;
        gameObjectArrays[2] = item_3;

        _formerObject = gameObjectArrays[0];
        _currentObject = gameObjectArrays[1];
        _nextObject = gameObjectArrays[2];
        _formerPos = _formerObject.transform.position;
        _currentPos = _currentObject.transform.position;
        _nextPos = _nextObject.transform.position;

        maxIndex = HelpSprites.Length - 1;

        CurrentIndex = 0;

        // The middle object shows page 0 and the right one page 1, so at least two sprites are
        // required; the left slot is never shown from page 0 because swiping back is blocked at
        // minIndex.
        gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[0];
        gameObjectArrays[1].GetComponent<Image>().sprite = HelpSprites[0];
        gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[1];
        Show_Bar();

        if (cancle_Btn)
        {
            cancle_Btn.onClick.AddListener(CancleBtnOnClick);
        }

    }

    /// <summary>
    /// Called from OnEnable and relies on the slot positions stored by Awake, which Unity runs
    /// before the first OnEnable.
    /// </summary>
    void Reset()
    {
        gameObjectArrays[0] = item_1;
        gameObjectArrays[1] = item_2;
        gameObjectArrays[2] = item_3;

        _formerObject = gameObjectArrays[0];
        _currentObject = gameObjectArrays[1];
        _nextObject = gameObjectArrays[2];
        _formerObject.transform.position = _formerPos;
        _currentObject.transform.position = _currentPos;
        _nextObject.transform.position = _nextPos;

        CurrentIndex = 0;

        gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[0];
        gameObjectArrays[1].GetComponent<Image>().sprite = HelpSprites[0];
        gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[1];
        Show_Bar();
    }

    void CancleBtnOnClick()
    {
        ViewMgr.Instance.HideView(ObjectName._canvas_Help);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    // Update is called once per frame
    void Update()
    {

        // Only single-finger touches count, and only while no slide is in progress.
        if (Input.touchCount == 1 && StaticData.isCanTouchMove)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                touchfirst = Input.GetTouch(0).position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                touchSecond = Input.GetTouch(0).position;
                // A leftward swipe advances one page; equal x values trigger neither branch.
                if (touchSecond.x < touchfirst.x)
                {
                    // Returning at the last page leaves isCanTouchMove set, so later swipes still
                    // work.
                    if (CurrentIndex >= maxIndex) { return; }
                    CurrentIndex++;
                    ActionMove(0);
                    // Blocks new swipes until CurrentPos enables them again after the tween.
                    StaticData.isCanTouchMove = false;
                }

                if (touchSecond.x > touchfirst.x)
                {
                    if (CurrentIndex <= minIndex) { return; }
                    CurrentIndex--;
                    ActionMove(1);
                    StaticData.isCanTouchMove = false;
                }

            }

        }

    }

    public void OnEnable()
    {
        Reset();
        StaticData.currentGameState = StaticData.GameState.help;
    }


    /// <summary>
    /// dir 0 shifts every object one slot left (next page), dir 1 one slot right (previous page);
    /// the object on the trailing side is teleported to the opposite slot first, so it is waiting
    /// there as the new neighbour.
    /// </summary>
    void ActionMove(int dir)
    {
        if (dir == 0)
        {
            _formerObject.transform.position = _nextPos;
            iTween.MoveTo(_currentObject, _formerPos, 0.8f);
            iTween.MoveTo(_nextObject, _currentPos, 0.8f);
        }
        else
        {
            _nextObject.transform.position = _formerPos;
            iTween.MoveTo(_currentObject, _nextPos, 0.8f);
            iTween.MoveTo(_formerObject, _currentPos, 0.8f);
        }
        // Update has already changed CurrentIndex, so the indicator moves at the start of the
        // slide.
        Show_Bar();
        StartCoroutine(CurrentPos(dir));
    }

    /// <summary>
    /// Waits just past the 0.8 s tweens, then places each object exactly on its target slot so the
    /// swap below matches the real layout.
    /// </summary>
    IEnumerator CurrentPos(int dir)
    {
        yield return new WaitForSeconds(0.81f);
        GameObject temp;
        if (dir == 0)
        {
            _formerObject.transform.position = _nextPos;
            _currentObject.transform.position = _formerPos;
            _nextObject.transform.position = _currentPos;
            // Rotate left: after a forward move [A,B,C] becomes [B,C,A], so B is left, C middle
            // and the recycled A right.
            temp = gameObjectArrays[0];
            gameObjectArrays[0] = gameObjectArrays[1];
            gameObjectArrays[1] = gameObjectArrays[2];
            gameObjectArrays[2] = temp;
        }
        else
        {
            _formerObject.transform.position = _currentPos;
            _currentObject.transform.position = _nextPos;
            _nextObject.transform.position = _formerPos;
            // Rotate right: [A,B,C] becomes [C,A,B], moving the old right object to the left slot.
            temp = gameObjectArrays[2];
            gameObjectArrays[2] = gameObjectArrays[1];
            gameObjectArrays[1] = gameObjectArrays[0];
            gameObjectArrays[0] = temp;
        }

        _formerObject = gameObjectArrays[0];
        _currentObject = gameObjectArrays[1];
        _nextObject = gameObjectArrays[2];
        StaticData.isCanTouchMove = true;
        // Runs after the rotation, so index 2 or 0 already refers to the object that was recycled
        // to the far slot.
        ChangeSprite(dir);

    }

    /// <summary>
    /// Only the recycled object needs a new sprite; e.g. moving forward to CurrentIndex 1 with 3
    /// sprites loads HelpSprites[2] on the right. At either end the old sprite stays, since no page
    /// lies beyond.
    /// </summary>
    void ChangeSprite(int dir)
    {
        if (dir == 0)
        {
            if (CurrentIndex < maxIndex)
                gameObjectArrays[2].GetComponent<Image>().sprite = HelpSprites[CurrentIndex + 1];
        }
        else
        {
            if (CurrentIndex > minIndex)
                gameObjectArrays[0].GetComponent<Image>().sprite = HelpSprites[CurrentIndex - 1];
        }
    }

    void Show_Bar()
    {
        // With no indicator children there is nothing to show.
        if (bars.Count <= 0) { return; }

        for (int i = 0; i < bars.Count; i++)
        {
            bars[i].gameObject.SetActive(false);
        }
        bars[CurrentIndex].gameObject.SetActive(true);
    }
}
