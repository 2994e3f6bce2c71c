/*
 * Makes a cut piece draggable onto the object "t"; KnifeStage.step4 adds it to each "cut"-tagged
 * object. On each drag frame, place_sprites tests whether the piece lies within 0.4 of "t" on both
 * axes. On a hit it parents the piece under "t", plays feedback, records the piece's name in
 * GameManager.Instance.s and calls KnifeStage.step5 to move it. The pieces parented under "t" are
 * what KnifeStage.Update counts to end the stage.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_drag2 : MonoBehaviour 
{
	
	public event Action ActionDownEvent; 
	public event Action ActionMoveEvent; 
	public event Action ActionUpEvent; 
	
	Vector3 screenPoint;
	Vector3 offset;
	public Vector3 Pos;
	public int sort;
	public GameObject DragTarget;
	
	void place_sprites(string first_object,string second_object)
	{
		
		// A square test with half-width 0.4 and exclusive bounds. Example: with "t" at (0, 0), a
		// piece at (0.3, -0.2) matches and one at (0.5, 0) does not.
		if (GameObject.Find (first_object).transform.position.x > GameObject.Find (second_object).transform.position.x - 0.4f)
		{
			if (GameObject.Find (first_object).transform.position.y > GameObject.Find (second_object).transform.position.y - 0.4f)
			{
				if (GameObject.Find (first_object).transform.position.x < GameObject.Find (second_object).transform.position.x + 0.4f)
				{
					if (GameObject.Find (first_object).transform.position.y < GameObject.Find (second_object).transform.position.y + 0.4f)
					{
						// Removing this component ends dragging for the piece, so it can match
						// only once.
						Destroy (GameObject.Find (first_object).GetComponent<s1_drag2> ());
						GameObject.Find ("i2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						gameObject.GetComponent<tk2dSprite>().SortingOrder = gameObject.GetComponent<tk2dSprite>().SortingOrder - 50;
						// The parent is set before the localPosition and the islocal move below,
						// so both are relative to "t"; this also raises the child count that
						// KnifeStage.Update checks.
						GameObject.Find (first_object).transform.parent = GameObject.Find ("t").transform;
						// The star effect restarts only if it is not already playing.
						if (GameObject.Find ("star").GetComponent<ParticleSystem> ().isPlaying == false) 
						{
							GameObject.Find ("star").GetComponent<ParticleSystem> ().Play ();
						}
						GameObject.Find ("task").GetComponent<AudioSource>().Play();
						gameObject.transform.localPosition =new Vector3(-0.025f,0.56f,0f);
						GameObject.Find (first_object).GetComponent<tk2dSprite>().SortingOrder =65;
						iTween.MoveTo(GameObject.Find(first_object),iTween.Hash("x",-0.02560119f,"y",-0.39f,"time",0.9f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject)); 
						// step5 finds the piece again by this name with GameObject.Find.
						GameManager.Instance.s = first_object;
						GameObject.Find("s1").GetComponent<KnifeStage>().step5();

					}
				}
			}
		}
	}
	
	void Start()
	{
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite> ().SortingOrder;
		
	}
	
	void OnMouseDown()
	{
		GameObject.Find("i2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<tk2dSprite>().SortingOrder=400;
		if( ActionDownEvent != null ) 
		{
			ActionDownEvent();				   
		}
	}
	
	void OnMouseDrag()
	{
		
		Vector3 location = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(location) + offset;
		gameObject.transform.position = new Vector3(worldPos.x,worldPos.y, 0f);
		// Tests the piece, by its own name, against "t" on every drag frame.
		place_sprites(gameObject.transform.name,"t");
		if( ActionMoveEvent != null ) 
		{
			ActionMoveEvent();				   
		}
	}
	
	void OnMouseUp()
	{
		GameObject.Find("i2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		Cursor.visible = true;
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort;
		// A piece that did not match snaps back to where it stood when the component started.
		gameObject.transform.position = Pos;

		if( ActionUpEvent != null ) 
		{
			ActionUpEvent();				   
		}
	}
	
	public void Noop()
	{
		
	}
	
	
}
