/*
 * Exposes the most recently awakened help canvas through a static Instance.
 */
using UnityEngine;
using UnityEngine.UI;
public class Canvas_Help : BaseUI
{
	//单例
	static Canvas_Help mInstance;
	public static Canvas_Help Instance{
		get
		{
			return mInstance;
		}
	}
	
   
    void Awake()
    {
        mInstance = this;
    }
}
