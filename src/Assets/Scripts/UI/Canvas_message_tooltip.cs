/*
 * A pause-and-quit confirmation dialog. Showing it sets the time scale to 0. Yes quits the
 * application. No restores the time scale, hides this view through ViewMgr and sets the game state
 * back to GameUI. Awake registers the instance and connects both buttons to their handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Canvas_message_tooltip : BaseUI
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until this dialog has awoken, and it points at the
    /// most recently awoken copy.
    /// </summary>
    private static Canvas_message_tooltip mInstance;

    /// <summary>
    /// Awake matches names by index: entry 0 gives the image, entry 1 the yes button and entry 2
    /// the no button.
    /// </summary>
    private string[] mFindGameobjectNames = new string[] { ObjectName._canvas_message_tooltip_tooltip, ObjectName._canvas_message_tooltip_yes_btn,ObjectName._canvas_message_tooltip_no_btn};
    private Transform tooltipTrans;
    private Button yes_btn;
    private Button no_btn;
    private Image tooltip_image;

    public static Canvas_message_tooltip Instance
    {
        get { return mInstance; }
    }


    void Awake()
    {
        mInstance = this;
        tooltipTrans = CachedTransform.FindChild("tooltip_bg");

        // When there is no tooltip_bg child, nothing is looked up, both buttons stay null, and no
        // click listeners are added.
        if (tooltipTrans)
        {
            List<Transform> trans = new List<Transform>();
            CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), CachedTransform, ref trans);
            for (int i = 0; i < trans.Count; i++)
            {
                if (trans[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
                {
                    tooltip_image = trans[i].GetComponent<Image>();
                }
                else if (trans[i].name.CompareTo(mFindGameobjectNames[1]) == 0)
                {
                    yes_btn = trans[i].GetComponent<Button>();
                }
                else if (trans[i].name.CompareTo(mFindGameobjectNames[2]) == 0)
                {
                    no_btn = trans[i].GetComponent<Button>();
                }
            }
        }

        if (yes_btn)
        {
            yes_btn.onClick.AddListener(YesClick);
        }
        if (no_btn)
        {
            no_btn.onClick.AddListener(NoClick);
        }
    }

    private void YesClick()
    {
        QuitGame();
    }

    private void NoClick()
    {
        // This undoes the pause set in OnShow.
        Time.timeScale = 1;
        ViewMgr.Instance.HideView(ObjectName._canvas_message_tooltip);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    private void SaveSceneObject()
    {
        yes_btn.gameObject.SetActive(false);
        no_btn.gameObject.SetActive(false);             
        Invoke("QuitGame",3);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public override void OnShow()
    {  
        // Scaled time freezes while the dialog is open, but button clicks are still handled.
        Time.timeScale = 0;      
    }
}
