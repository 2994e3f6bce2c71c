/*
 * Lets the player drag its object with the mouse. While it is held, "ii2" is hidden and "i" shown;
 * on release the object returns to where it stood when the component started. If a drag brings the
 * object inside the box 0.88<x<3.32, -0.66<y<0.9, the component removes itself, snaps the object
 * and calls TiltMilkToPour on the PourScene found on "s5".
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))] 
public class s5_drag2 : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	public Vector3 Pos; 
	public int sort; 
	public GameObject TargetObject;

	public int Slot1;  
	public int Slot2;  
	public int Slot3;  
	public int Index;
	
	public Vector3 SavedPosition;

	void Start ()
	{
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite> ().SortingOrder;
	}

	void OnMouseDown() {
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);  
		GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
		// Keeps the grab point under the cursor: an object at (1,1) grabbed at world point
		// (1.5,0.8) gets offset (-0.5,0.2), so moving the mouse to (3,0) puts the object at
		// (2.5,0.2).
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag() {
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = new Vector3(curPosition.x, curPosition.y , 0);
		
		transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		// Example: (2,0) passes all four strict bounds, while (2,1) fails y<0.9 and the drag goes
		// on.
		if (gameObject.transform.position.x > 0.88f) 
		{
			if (gameObject.transform.position.y > -0.66f) 
			{
				if (gameObject.transform.position.x < 3.32f) 
				{
					if(gameObject.transform.position.y < 0.9f){
						// Destroy takes effect at the end of the frame, so a later release no
						// longer reaches this component and the snapped position is kept instead
						// of Pos.
						Destroy (gameObject.GetComponent<s5_drag2>());  
						GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						gameObject.transform.localPosition = new Vector3(1.18f,1.45f,0f);
						GameObject.Find("s5").GetComponent<PourScene>().TiltMilkToPour();
					}
				}
			}
		}
		
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp() {
		
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);  
		GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		
		Cursor.visible = true; 
		
		gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
		// Returns to Pos, captured in Start, whenever the drop zone was not reached.
		gameObject.transform.position=Pos;
		
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}

	public void ResetState(){

	}

}
