/*
 * Makes the knife draggable and turns drops into cuts; KnifeStage.step1 adds this component once
 * the knife has slid in. During a drag the knife follows the pointer and is tested against two
 * fixed world-space rectangles. Entering one whose GameManager cut flag is still 0 sets that flag,
 * removes this component, snaps the knife into place and calls the matching KnifeStage cut method.
 * On release the knife returns to its start and the sprites "i", "t1" and "t2" are reset.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_drag : MonoBehaviour 
{
	
	public event Action ActionDownEvent; 
	public event Action ActionMoveEvent; 
	public event Action ActionUpEvent; 
	
	Vector3 screenPoint;
	Vector3 offset;
	public Vector3 Pos;
	public int sort;
	public GameObject TargetObject;
	public int SlotA=0,SlotB=0,SlotC=0,SlotIndex=0;
	public Vector3 CachedVector;



	void Start()
	{
		// Read when the component starts, which comes after the slide-in tween finishes, so a
		// release returns the knife to that resting spot.
		Pos = gameObject.transform.position;
		sort = GetComponent<tk2dSprite> ().SortingOrder;

	}

	void OnMouseDown()
	{
		GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);

		// These ScaleBtnEffects last only for the drag; OnMouseUp removes them.
		GameObject.Find("t1").AddComponent<ScaleBtnEffect> ();
		GameObject.Find("t2").AddComponent<ScaleBtnEffect> ();
		// The offset keeps the grab point under the pointer, so the knife does not jump to center
		// on it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// 400 draws the knife above other sprites while it is held; the saved order comes back on
		// release.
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
		gameObject.transform.position = new Vector3(worldPos.x,worldPos.y, 0f);

		// First zone: x between 0.87 and 2.08 and y between -1.94 and -1.19, all bounds exclusive.
		// Example: a knife dragged to (1.5, -1.5) is inside, so cut1 goes from 0 to 1.
		if (gameObject.transform.position.x > 0.87f) 
		{
			if (gameObject.transform.position.y > -1.94f)
			{
				if (gameObject.transform.position.x < 2.08f)
				{
					if (gameObject.transform.position.y < -1.19f)
					{
						// The flag makes each zone count once, even though this test runs on every
						// drag frame.
						if(GameManager.Instance.cut1 == 0)
						{
							GameManager.Instance.cut1 = 1;
							// Destroy takes effect after this frame, so the rest of the method
							// still runs.
							Destroy (gameObject.GetComponent<s1_drag> ());
							GameObject.Find("cut").GetComponent<AudioSource>().Play();
							gameObject.transform.localPosition = new Vector3(1.53f,-1.13f,0f);
							GameObject.Find("s1").GetComponent<KnifeStage>().OnFirstCut();
						}
					}
				}
			}
		}

		// Second zone: x between -1.51 and 0.13 and y between -1.96 and -0.91; it does not overlap
		// the first on x.
		if (gameObject.transform.position.x > -1.51f) 
		{
			if (gameObject.transform.position.y > -1.96f)
			{
				if (gameObject.transform.position.x < 0.13f)
				{
					if (gameObject.transform.position.y < -0.91f)
					{
						if(GameManager.Instance.cut2 == 0)
						{
							GameManager.Instance.cut2 = 1;
							Destroy (gameObject.GetComponent<s1_drag> ());
							GameObject.Find("cut").GetComponent<AudioSource>().Play();
							gameObject.transform.localPosition = new Vector3(-0.065f,-1.096f,0f);
							GameObject.Find("s1").GetComponent<KnifeStage>().OnSecondCut();
						}
					}
				}
			}
		}





		if( ActionMoveEvent != null ) 
		{
			ActionMoveEvent();				   
		}
	}
	
	void OnMouseUp()
	{
		Cursor.visible = true;
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort;
		gameObject.transform.position = Pos;

		// While a cut remains, "i" is shown again; once both are done it stays hidden.
		if (GameManager.Instance.cut1 == 0 || GameManager.Instance.cut2 == 0) 
		{
			GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);		
			iTween.Stop (GameObject.Find ("t1"));
			iTween.Stop (GameObject.Find ("t2"));
		}
		else 
		{
			iTween.Stop (GameObject.Find ("t1"));
			iTween.Stop (GameObject.Find ("t2"));
			GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);		
		}
		Destroy (GameObject.Find ("t1").GetComponent<ScaleBtnEffect> ());
		Destroy (GameObject.Find ("t2").GetComponent<ScaleBtnEffect> ());

		if( ActionUpEvent != null ) 
		{
			ActionUpEvent();				   
		}
	}

	public void Noop()
	{
		
	}


}
