/*
 * Lets each cut piece be dragged onto the object "t". On every drag frame, place_sprites checks
 * whether the piece is near "t". If it is, the piece loses its drag component, is reparented under
 * "t", triggers the success sound and stars, and is tweened into place. CuttingScene.Update counts
 * these children to finish the scene.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
 public class s4_drag2 : MonoBehaviour
 {
	 public event Action ActionDownEvent;
	 public event Action ActionMoveEvent;
	 public event Action ActionUpEvent;
	 private Vector3 screenPoint;
	 private Vector3 offset;
	 public Vector3 Pos;
	 public int sort;
	 public GameObject Target;
	
	/// <summary>
	/// Both objects are looked up by name, so each piece's name must be unique. The match is a
	/// square of half-width 0.4 around the second object. With "t" at (0, 0), a piece at (0.3,
	/// -0.2) is placed and one at (0.5, 0) is not.
	/// </summary>
	private void place_sprites(string first_object,string second_object)
	{
		if(GameObject.Find(first_object).transform.position.x >GameObject.Find(second_object).transform.position.x-0.4f)
		{
			if(GameObject.Find(first_object).transform.position.y >GameObject.Find(second_object).transform.position.y-0.4f)
			{
				if(GameObject.Find(first_object).transform.position.x <GameObject.Find(second_object).transform.position.x+0.4f)
				{
					
					if(GameObject.Find(first_object).transform.position.y <GameObject.Find(second_object).transform.position.y+0.4f)
					{
						
				Destroy(GameObject.Find(first_object).GetComponent<s4_drag2>());
						GameObject.Find("i2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = gameObject.GetComponent<tk2dSprite>().SortingOrder-50;
				// Becoming a child of "t" raises t.childCount, which is what CuttingScene.Update
				// waits on.
				GameObject.Find(first_object).transform.parent=GameObject.Find("t").transform;
			
				GameObject.Find("task").GetComponent<AudioSource>().Play();

						// The stars start only if they are not already running, so quick
						// successive placements do not restart them.
						if(!GameObject.Find("star").GetComponent<ParticleSystem>().isPlaying)
				{
					GameObject.Find("star").GetComponent<ParticleSystem>().Play();
				}
				gameObject.transform.localPosition=new Vector3(-0.025f,0.56f,0);
			
				GameObject.Find(first_object).GetComponent<tk2dSprite>().SortingOrder=65;
					iTween.ScaleTo(GameObject.Find(first_object),iTween.Hash("x",0.6f,"y",0.6f,"time",0.5f));
				// With islocal the target is relative to "t", so every placed piece slides to the
				// same local spot while shrinking to 0.6.
				iTween.MoveTo(GameObject.Find(first_object), iTween.Hash( "x",-0.02560119f,"y", -0.39f, "time",0.9f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject));
					}
				}
			}
		}
		
	}
	
	 // Use this for initialization
	 void Start () 
	 {
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite>().SortingOrder;
	 }
	
	 void OnMouseDown()
	 {
		 
		GameObject.Find("i2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			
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
		// The check runs on every drag frame, so a piece is placed as soon as it enters the area,
		// before the button is released.
		place_sprites(gameObject.transform.name, "t");
		 if (ActionMoveEvent != null) {
			 ActionMoveEvent ();
		 }
		
		
	 }
	  
	 void OnMouseUp()
	 {
		// A release outside the area hides the i2 hint shown on press and returns the piece to its
		// stored position and order.
		GameObject.Find("i2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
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
