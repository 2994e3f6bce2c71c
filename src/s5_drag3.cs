/*
 * Lets the player drag its object onto the object named "t". While held, the object is drawn at
 * sorting order 400, and each drag frame checks whether it is within 0.4 of "t" on both axes. A
 * hit removes the drag component, parents the object under "t", plays the "task" clip and runs a
 * shrink, slide and spin into place. Otherwise, release restores the original position and sorting
 * order.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))] 
public class s5_drag3 : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	public Vector3 Pos; 
	public int sort; 
	public GameObject TargetObject;

	/// <summary>
	/// Objects are looked up by name on every call, so first_object must name a unique object. The
	/// test is an open 0.8-wide square centred on second_object: with "t" at (2,1), a hit needs
	/// 1.6&lt;x&lt;2.4 and 0.6&lt;y&lt;1.4.
	/// </summary>
	void place_sprites(string first_object, string second_object){
		if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 0.4f)
		{
			if (GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 0.4f) 
			{
				if (GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 0.4f) 
				{
					if(GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 0.4f){
						Destroy (GameObject.Find (first_object).GetComponent<s5_drag3>());  
						GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
						
						gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
						// Parenting comes before the localPosition write below, so that
						// (-0.03,0.26) is measured from "t".
						GameObject.Find(first_object).transform.parent = GameObject.Find ("t").transform;
						GameObject.Find("task").GetComponent<AudioSource>().Play();
						
						gameObject.transform.localPosition = new Vector3(-0.03f,0.26f,0f);
						
						iTween.ScaleTo(GameObject.Find(first_object),iTween.Hash("x",0.5f,"y",0.5f,"time",0.9f,"easetype",iTween.EaseType.easeInBounce));
						
						// This local move starts from that snapped point and ends at
						// (-0.02560119,-0.45) under "t". It runs over the same 0.9 s as the
						// shrink, while the spin to Z 1080 takes 1 s.
						iTween.MoveTo(GameObject.Find(first_object),iTween.Hash("x",-0.02560119f,"y",-0.45f,"time",0.9f, "delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,
						              "oncompletetarget", gameObject
						              ));
						
						iTween.RotateTo(GameObject.Find(first_object), iTween.Hash("Z",1080,"time",1f,"easetype",iTween.EaseType.linear));
					}
				}
			}
		}
	}
	
	void Start ()
	{
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite> ().SortingOrder;
	}
	
	void OnMouseDown() {

		
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);  
		GameObject.Find("i").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));	
		// Lifts the sprite above the others while it is held; OnMouseUp restores the order read in
		// Start.
		gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
		
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag() {
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = new Vector3(curPosition.x, curPosition.y , 0);
		
		// Passes this object's name, so place_sprites finds it again by name.
		place_sprites(this.transform.name, "t");

		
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
		// Only reached while the component still exists, that is, when the drag never hit "t".
		gameObject.transform.position=Pos;
		
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
	
	public void ResetState(){
		
	}

}
