/*
 * Lets the knife be dragged with the mouse and detects when it reaches one of two cut areas. A cut
 * sets the matching GameManager flag, snaps the knife, removes this component and notifies
 * CuttingScene. A release anywhere else sends the knife back to its start.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
 public class s4_drag : MonoBehaviour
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
		// The start position and sorting order are stored so that OnMouseUp can restore them after
		// a drag that did not cut.
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite>().SortingOrder;
	 }
	
	 void OnMouseDown()
	 {
				GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);	
				GameObject.Find("t1").AddComponent<ScaleBtnEffect>();
				GameObject.Find("t2").AddComponent<ScaleBtnEffect>();
		 
		 // The offset keeps the grab point under the pointer instead of jumping the knife's centre
		 // to it. Sorting order 400 draws the knife above the other sprites while it is held.
		 offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		 gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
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
		
		// First cut area: x between 0.9871 and 2.27 and y between -2.009 and -0.735, only while
		// cut1 is 0. A knife at (1.5, -1.0) falls in it. The second area's x range ends at 0.16,
		// so one frame can match at most one area.
		if(gameObject.transform.position.x>0.9871f){
			if(gameObject.transform.position.y>-2.009f){
				if(gameObject.transform.position.x<2.27f){
					if(gameObject.transform.position.y<-0.735f&&GameManager.Instance.cut1==0){
						GameManager.Instance.cut1=1;
						// Once this component is destroyed it no longer receives OnMouseUp, so the
						// snap is not undone by the reset to Pos. CuttingScene adds a new s4_drag
						// for the next cut.
						Destroy(gameObject.GetComponent<s4_drag>());
						GameObject.Find("cut").GetComponent<AudioSource>().Play();
						GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);	
						gameObject.transform.localPosition=new Vector3(1.7226f,-0.62f,0);
						GameObject.Find("s4").GetComponent<CuttingScene>().OnFirstCutDone();	

					}
				}
			}
		}
		
		// Second cut area: x between -1.84 and 0.16 and y between -1.991 and -0.59, only while
		// cut2 is 0.
		if(gameObject.transform.position.x> -1.84f){
			if(gameObject.transform.position.y>-1.991f){
				if(gameObject.transform.position.x<0.16f){
					if(gameObject.transform.position.y<-0.59f&&GameManager.Instance.cut2==0){
						GameManager.Instance.cut2=1;
						Destroy(gameObject.GetComponent<s4_drag>());
						GameObject.Find("cut").GetComponent<AudioSource>().Play();
						GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);	
						gameObject.transform.localPosition=new Vector3(-0.806f,-0.699f,0);
						GameObject.Find("s4").GetComponent<CuttingScene>().OnSecondCutDone();	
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
		// Stops and removes the ScaleBtnEffect components added in OnMouseDown, so the next press
		// adds fresh ones instead of stacking them.
		iTween.Stop(GameObject.Find("t1"));
		iTween.Stop(GameObject.Find("t2"));
		Destroy(GameObject.Find("t1").GetComponent<ScaleBtnEffect>());
		Destroy(GameObject.Find("t2").GetComponent<ScaleBtnEffect>());
 	  	GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);	
 	  
		Cursor.visible = true;
		 gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
		 gameObject.transform.position = Pos;
		   if (ActionUpEvent != null) {
			 ActionUpEvent ();
		 }
	 }

	 public void Placeholder()
	 {
	 }
	
 }
