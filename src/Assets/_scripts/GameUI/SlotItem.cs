/*
 * Slides one slot item down at 15 units per second each physics step while it is not stopped, and
 * hands it to the parent's SlotMove through SetPos once its local y falls below -40. Stopping
 * tweens it 5 units up over 0.05 s, then calls SlotMove.slotTypeChange 0.07 s later.
 */
using UnityEngine;

public class SlotItem : MonoBehaviour {
	private SlotMove _slotMove;
	private float downSpeed = 15;
	private Transform _transform;

	public bool isStopMove = true;

	// Use this for initialization
	void Start () {
		_transform = this.transform;
		_slotMove = _transform.parent.gameObject.GetComponent<SlotMove>();

	}

	void FixedUpdate()
	{
		moveing();
	}

	void moveing()
	{
		if (!isStopMove) {
						_transform.Translate (Time.deltaTime * Vector3.down * downSpeed);
				}
		// This is checked even while stopped, so an item left below -40 is passed to SetPos on
		// every step.
		if(_transform.localPosition.y < -40)
		{
			_slotMove.SetPos(gameObject);
		}
	}

	public void stopMove_item()
	{
		isStopMove = true;

		_stopMove ();

	}

	private void _stopMove()
	{
		iTween.MoveTo(gameObject,_transform.position + new Vector3(0,5,0),0.05f);
		Invoke("stop_slot",0.07f);
	}

	private void stop_slot()
	{
				_slotMove.slotTypeChange ();
	}



}
