/*
 * Freezes the game when shown by zeroing the time scale and setting StaticData.isBreak; its button
 * quits the application.
 */
using UnityEngine;
using UnityEngine.UI; 

public class Canvas_Timer : BaseUI {

    public Button Yes_Btn;

    public void Awake()
    {
        if (Yes_Btn)
        {
            Yes_Btn.onClick.AddListener(Yes_BtnClick);
        }
    }

    void Yes_BtnClick()
    {
        Application.Quit();
    }

    public override void OnShow()
    {
        Time.timeScale = 0;
        StaticData.isBreak = true;
    }

}
