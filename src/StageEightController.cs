/*
 * Drives a placement step in which six buttons unlock one at a time. Each pressed button sends its
 * matching item to one side of the screen and makes it draggable, and a correct drop unlocks the
 * next button. The counter i links the parts: ShowNextButton raises it, bpress and
 * AttachDragToItem use it to find "b"+i and "item"+i, and s8_drag calls ShowNextButton again after
 * a drop. Update swaps the speech bubbles when i reaches 4 and 7.
 */
using UnityEngine;

public class StageEightController : MonoBehaviour
{
	public GameObject plate;
	public GameObject BubbleOne;
	public GameObject BubbleTwo;
	
	void Start ()
	{

	f1=true;
	f2=true;
	GameObject.Find("b1").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("b2").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("b3").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("b4").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("b5").GetComponent<tk2dButton>().enabled = false;
	GameObject.Find("b6").GetComponent<tk2dButton>().enabled = false;
	i=0;
		iTween.MoveTo (plate, iTween.Hash ("x", -1.17f,"y",-1.5f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "step1", "oncompletetarget", gameObject));
	}

	public void step1 ()
	{
		iTween.MoveTo (BubbleOne, iTween.Hash ("x", 4.1f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "ShowNextButton", "oncompletetarget", gameObject));
	}


	int i;

	public void ShowNextButton ()
	{
		i=i+1;
		// Values 1 through 6 unlock button "b"+i; 7 means all six items are placed, so nothing is
		// enabled.
		if(i==7){
		}else
		{
			GameObject.Find("b"+i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("b"+i).AddComponent<ScaleBtnEffect>();
		}
	}

	public void bpress ()
	{
		
			GameObject.Find("b"+i).GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("b"+i));
			// Items 1 to 3 go to the left side and items 4 to 6 go to the right.
			if(i<4){
				iTween.MoveTo (GameObject.Find("item"+i), iTween.Hash ("x", -3.46f,"y",1.35f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "AttachDragToItem", "oncompletetarget", gameObject));
			}else{
				iTween.MoveTo (GameObject.Find("item"+i), iTween.Hash ("x", 3.22f,"y",1.35f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "AttachDragToItem", "oncompletetarget", gameObject));
			}
	}
	public void AttachDragToItem ()
	{
		GameObject.Find("item"+i).AddComponent<ScaleBtnEffect>();
		GameObject.Find("item"+i).AddComponent<s8_drag>();
	}

	bool f1;
	bool f2;
	void Update ()
	{
		// i reaches 4 when the third item is dropped; f1 and f2 make each bubble move happen once
		// instead of every frame.
		if(i==4&&f1==true){
			f1=false;
			iTween.MoveTo (BubbleOne, iTween.Hash ("x", 6.1f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (BubbleTwo, iTween.Hash ("x", -3.75f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
		if(i==7&&f2==true){
			f2=false;
			iTween.MoveTo (BubbleTwo, iTween.Hash ("x", -7.75f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
	}
}
