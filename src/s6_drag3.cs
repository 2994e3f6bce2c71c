/*
 * Added to the floor object by KitchenSequence.step12, it follows the mouse while held and returns
 * the object to its start on release. Entering 1.65<x<4.17, -2.045<y<0.158 removes the component,
 * snaps the object to local (1.89,0.23) and calls step13 on the KitchenSequence found on "s6".
 * "ii2" and "i" toggle as in the other drag components.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))] 
public class s6_drag3 : MonoBehaviour {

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
		// Start runs after AddComponent, so Pos and sort come from the object as it sits at the
		// staging point.
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite> ().SortingOrder;
	}
	
	void OnMouseDown() {
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);  
		GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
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
		// Example: (2,-0.5) is a drop, while (2,0.2) fails y<0.158 and the drag goes on.
		if (gameObject.transform.position.x > 1.65f) 
		{
			if (gameObject.transform.position.y > -2.045f) 
			{
				if (gameObject.transform.position.x < 4.17f) 
				{
					if(gameObject.transform.position.y < 0.158f){
						// Deferred until frame end, so OnMouseUp no longer runs for this drag and
						// the snap stays.
						Destroy (gameObject.GetComponent<s6_drag3>()   );  
						GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						gameObject.transform.localPosition = new Vector3(1.89f,0.23f,0f);
						// step13 tilts the object, and through step14 the "rrr" particles and
						// "drop" clip play.
						GameObject.Find("s6").GetComponent<KitchenSequence>().step13();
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
		gameObject.transform.position=Pos;
		
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
	
	public void ResetState(){
		
	}

}
