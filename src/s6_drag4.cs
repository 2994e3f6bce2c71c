/*
 * Lets the player drag an object that snaps into a fixed spot when moved into a target rectangle
 * and otherwise jumps back to where it started. While the object is held, hint "i" shows and "ii2"
 * hides, and on release they swap back. A snap removes this component and hands control to
 * KitchenSequence.step18 on the "s6" object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s6_drag4 : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;
	public int sort;

	public event System.Action ActionDownEvent = null;
	public event System.Action ActionMoveEvent = null;
	public event System.Action ActionUpEvent = null;
	public GameObject TargetObject;

	// Use this for initialization
	void Start ()
	{
		Pos = this.gameObject.transform.position;
		sort = this.GetComponent<tk2dSprite>().SortingOrder;
	}

	void OnMouseDown ()
	{
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);

		// The offset keeps the grab point under the cursor, so the object's centre does not jump
		// to the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if (ActionDownEvent != null) ActionDownEvent();
	}

	public int Index=0;
	public int Group=0;
	public int Category=0;
	public int Slot=0;

	public Vector3 StartPosition;
	void OnMouseDrag ()
	{
		Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

		gameObject.transform.position = new Vector3(cursorPosition.x,
			cursorPosition.y,
			0f);
		gameObject.transform.position = new Vector3(cursorPosition.x,
			cursorPosition.y,
			0f);

		// The target area is x between 1.57 and 4.36 and y between -1.781 and 0.415, all bounds
		// exclusive; a drag to (3, 0) snaps, and one to (3, 0.5) does not.
		if(gameObject.transform.position.x>1.57f)
		{
			if(gameObject.transform.position.y>-1.781f)
			{
				if(gameObject.transform.position.x<4.36f)
				{
					if(gameObject.transform.position.y<0.415f)
					{
						gameObject.GetComponent<tk2dSprite>().SortingOrder = 75;
						// Removing this component stops this script from handling later drags of
						// the object, so it keeps the snapped pose set below.
						Destroy(gameObject.GetComponent<s6_drag4>());
						GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
						GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
						iTween.RotateTo(gameObject,iTween.Hash("Z",36.445, "time",0F,"easetype",iTween.EaseType.easeOutCubic, "delay",0F, "oncomplete",string.Empty, "oncompletetarget",gameObject));
						gameObject.transform.localPosition=new Vector3(2.54f,-0.45f,0f);
						GameObject.Find("s6").GetComponent<KitchenSequence>().step18();
					}
				}
			}
		}

		if (ActionMoveEvent != null) ActionMoveEvent();
	}
	void OnMouseUp ()
	{
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		Cursor.visible = true;
		gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;

		// Pos is the world position captured in Start, so each release returns the object there.
		gameObject.transform.position = Pos;
		if (ActionUpEvent != null) ActionUpEvent();
	}

	public void Idle()
	{
	}
}
