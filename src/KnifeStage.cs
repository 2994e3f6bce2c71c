/*
 * Runs the cutting stage as a chain of iTween callbacks. Each tween names the next stepN method in
 * oncomplete, with this object as oncompletetarget, so a step runs only when the tween before it
 * finishes. The knife slides in and gets s1_drag, which calls OnFirstCut or OnSecondCut; their
 * punch ends in step2, which either brings the knife back for the remaining cut or sends it off
 * and brings in the bowl. step4 makes the "cut"-tagged pieces draggable, s1_drag2 calls step5 as
 * each piece lands, and Update ends the stage through step6.
 */
using UnityEngine;

public class KnifeStage : MonoBehaviour
{

	public GameObject knife,bowl;
	public GameObject[] objects;
	private float rand;
	private bool finish;
	
	void Start () 
	{
		finish = true;
		MoveKnifeIn ();
	}

	public void MoveKnifeIn()
	{
		// On completion step1 runs, and every return of the knife comes through here, so step1
		// runs again each time.
		iTween.MoveTo(knife,iTween.Hash("x",3.66f,"y",-1.74f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step1","oncompletetarget",gameObject));
	}

	public void step1()
	{
		GameObject.Find ("i").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		// s1_drag removes itself after a cut, so a fresh one is added on each pass.
		knife.AddComponent<s1_drag> ();
	}

	public void step2()
	{
		// Both flags are set by s1_drag. Example: after the first cut, cut1 is 1 and cut2 is 0, so
		// the knife slides back in and step1 gives it a new drag component for the second cut.
		if (GameManager.Instance.cut1 == 0 || GameManager.Instance.cut2 == 0) 
		{
			MoveKnifeIn ();
		}
		else
		{
			iTween.MoveTo(knife,iTween.Hash("x",-6.0f,"y",-1.74f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step3","oncompletetarget",gameObject));
			GameObject.Find ("well").GetComponent<AudioSource> ().Play ();
		}
	}
	public void step3()
	{
		GameObject.Find ("i").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		iTween.MoveTo(bowl,iTween.Hash("x", -3.38f,"y",-1.651f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step4","oncompletetarget",gameObject));
	}

	public void step4()
	{
		// Only objects tagged "cut" at this moment become draggable.
		objects = GameObject.FindGameObjectsWithTag ("cut");
		GameObject.Find ("i").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		foreach (GameObject c in objects) 
		{
			c.AddComponent<ScaleBtnEffect>();
			c.AddComponent<s1_drag2> ();
		}
	}

	public void step5()
	{
		// Called by s1_drag2 right after it starts a move on the piece; the new x is a random
		// float between -0.64 and 0.33 in the parent's local space.
		rand = Random.Range (-0.64f,0.33f);
		GameObject a = GameObject.Find (GameManager.Instance.s);
		// iTween.Stop cancels the move s1_drag2 just began, so this random-x move replaces its
		// fixed target.
		iTween.Stop (a);
		iTween.MoveTo(a,iTween.Hash("x",rand,"y",-0.39f,"time",1.2f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject)); 
	}

	public void step6()
	{
		GameObject.Find ("end").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ends").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.79f,"y",-2.59f,"time",2.1f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","","oncompletetarget",gameObject)); 
		// pingPong keeps the scale looping on "next" until the scene changes.
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",1.4f,"y",1.2f,"time",0.9f,"easetype",iTween.EaseType.easeInBounce,"loopType",iTween.LoopType.pingPong)); 
	}

	public void OnFirstCut()
	{
		// The punch ends in step2, which decides whether the knife needs another pass.
		iTween.PunchPosition (knife, iTween.Hash("y",-1.72f,"time",1f,"oncomplete","step2","oncompletetarget",gameObject));
		GameObject.Find ("t1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("t11").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("t12").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
	}
	public void OnSecondCut()
	{
		iTween.PunchPosition (knife, iTween.Hash("y",-1.81f,"time",1f,"oncomplete","step2","oncompletetarget",gameObject));
		GameObject.Find ("t2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("t21").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("t22").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
	}


	public void gonext()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// Loads scene index 2 from the build settings.
		Application.LoadLevel (2);
	}

	void Update()
	{
		// Four pieces parented under "t" ends the stage; finish makes the bowl leave and step6 run
		// only once.
		if (GameObject.Find ("t").transform.childCount == 4 && finish == true) 
		{
			finish = false;
			iTween.MoveTo(bowl,iTween.Hash("x", -6.38f,"y",-1.651f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step6","oncompletetarget",gameObject));

		}
	}
}
