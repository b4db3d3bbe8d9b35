/*
 * Shows a "+num" gain label that can drift upward every frame while IsMove is true. Starting two
 * seconds after Initialize, it fades the text alpha by 0.005 per frame.
 */
using UnityEngine;

public class AutoHide : MonoBehaviour 
{
	public UnityEngine.UI.Text text_gainNum;

	private bool isChangeColor;

	private float alpha=1f;
	private bool _isMove=false;


	public bool IsMove
	{
		get{ return _isMove;}
		set{_isMove = value;}
	}

	private void waite(){
		isChangeColor = true;
	}

	public void Initialize(int num)
	{
		UnityEngine.Color tempColor = new Color (text_gainNum.color.r, text_gainNum.color.g, text_gainNum.color.b, 255f);
        text_gainNum.color = tempColor;
		text_gainNum.text = "+"+num.ToString();
        text_gainNum.color = new Color(0f, 0f, 0f, 255f);
		alpha = 1f;
		isChangeColor = false;

		// Initialize clears the flag first, so a reused label waits the full two seconds again.
		Invoke ("waite",2);
	}

	void move(){
        transform.position += Vector3.up * 0.003f;
	}

	void Update()
	{
		if (IsMove) {
			move();
		}
		if (isChangeColor) {
			// Starting from 1, alpha reaches 0 after 200 frames.
			alpha -= 0.005f;
            text_gainNum.color = new Color(0f, 0f, 0f, alpha);
		}
	}

}
