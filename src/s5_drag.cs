/*
 * Lets the bowl be dragged to the pouring area and, once it gets there, hands control back to
 * PourScene to tilt it. Releasing it anywhere else returns the bowl to its start and shows the ii2
 * hint again.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]
 public class s5_drag : MonoBehaviour
 {
	 public event Action ActionDownEvent;
	 public event Action ActionMoveEvent;
	 public event Action ActionUpEvent;
	 private Vector3 screenPoint;
	 private Vector3 offset;
	 public Vector3 Pos;
	 public int sort;
	 public GameObject Target;
	 public int FirstValue,SecondValue,ThirdValue,Index;
	 public Vector3 TempPosition;
	 // Use this for initialization
	 void Start () 
	 {
		
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite>().SortingOrder;
		
	 }
	
	 void OnMouseDown()
	 {
		 GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		  GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		 // Unlike s4_drag, the sorting order is not raised on press, although OnMouseUp still
		 // restores the stored value.
		 offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		 if (ActionDownEvent != null) {
			 ActionDownEvent ();
			 
		 }
		 
		 
 	}
	 void OnMouseDrag()
	 {
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                                    
                                   
                                              gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
                                              
                                   
                                  
		 gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
	// Target area: x between 0.88 and 3.32 and y between -0.66 and 0.9. A bowl dragged to (2.0,
	// 0.0) triggers it.
	if(gameObject.transform.position.x>0.88f){
			if(gameObject.transform.position.y>-0.66f){
				if(gameObject.transform.position.x<3.32f){
				if(gameObject.transform.position.y<0.9f){
						// The component removes itself so the check cannot fire twice and
						// OnMouseUp no longer moves the bowl back. The bowl is snapped to local
						// (1.18, 1.45) before TiltBowlToPour runs.
						Destroy(gameObject.GetComponent<s5_drag>());
				GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
					GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
						gameObject.transform.localPosition=new Vector3(1.18f,1.45f,0);
						GameObject.Find("s5").GetComponent<PourScene>().TiltBowlToPour();
					}
				}
			}
		}
		 if (ActionMoveEvent != null) {
			 ActionMoveEvent ();
		 }
		
		
	 }
	  
	 void OnMouseUp()
	 {

		 	Cursor.visible = true;
		 gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
		 gameObject.transform.position = Pos;
	
		// The hint sprites are set the reverse of OnMouseDown: ii2 is shown and i is hidden.
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
 	  	GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		 if (ActionUpEvent != null) {
			 ActionUpEvent ();
		 }
	 }

	 public void Placeholder()
	 {
	 }
	
 }
