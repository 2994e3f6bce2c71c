/*
 * Walks the player through nine tap targets, t1 to t9, in order, pointing the arrow "i" at the
 * current one and playing a rotating eat sound on each tap. CurrentIndex is the shared position:
 * bpress hides the current target, advances the index and calls ShowCurrentStep. ShowCurrentStep
 * either arms the next target or, past the ninth, plays the ending, shows an ad and slides in the
 * replay, home and rate buttons. Text panels swap at steps 1 and 7.
 */
using UnityEngine;

public class StoryPager : MonoBehaviour
{

	public int CurrentIndex;
	public int EatSoundIndex;

	// Use this for initialization
	void Start ()
	{
		// All targets start disabled, so only the one that ShowCurrentStep enables can be tapped.
		GameObject.Find("t1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t3").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t4").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t5").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t6").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t7").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t8").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("t9").GetComponent<tk2dButton>().enabled = false;
		EatSoundIndex=CurrentIndex=1;
		ShowCurrentStep();
	}

	public void ShowCurrentStep()
	{
		if(CurrentIndex==1){
			iTween.MoveTo (GameObject.Find("text"), iTween.Hash ("x", 0f,"y",1.62f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
		if(CurrentIndex==7){
			iTween.MoveTo (GameObject.Find("text"), iTween.Hash ("x", 7f,"y",1.62f, "time", 0.5f,"delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find("tt2"), iTween.Hash ("x", 0f,"y",1.62f, "time", 0.5f,"delay", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
		// Steps 1 to 9 arm a target; CurrentIndex reaches 10 only after the ninth tap.
		if(CurrentIndex<10){
					iTween.Stop (GameObject.Find("i"));
		GameObject.Find("t"+CurrentIndex).GetComponent<tk2dButton>().enabled = true;

			float x=GameObject.Find("t"+CurrentIndex).transform.localPosition.x;
			// The arrow sits one unit above the target's local position, so a target at (2, -1)
			// puts the arrow at (2, 0).
			float y=GameObject.Find("t"+CurrentIndex).transform.localPosition.y+1f;
			GameObject.Find("i").transform.localPosition = new Vector3 (x,y, 0);
			GameObject.Find("i").AddComponent<DownArrowEffect>();
		}else{
			
			iTween.MoveTo (GameObject.Find("tt2"), iTween.Hash ("x", 7f,"y",1.62f, "time", 0.5f,"delay", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
			GameObject.Find("end").GetComponent<AudioSource>().Play();
			TsAdsManager.ShowChartboost();
			// Both counters on the shared GameManager are zeroed, so the next run starts from 0.
			GameManager.Instance.cut1 = 0;
			GameManager.Instance.cut2 = 0;
			iTween.MoveTo (GameObject.Find("replay"), iTween.Hash ("x", -1.65f,"y",-2.58f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo (GameObject.Find("home"), iTween.Hash ("x", -0.2f,"y",-2.58f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo (GameObject.Find("rate"), iTween.Hash ("x", 1.16f,"y",-2.58f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", string.Empty, "oncompletetarget", gameObject));			
		}
	}

	public void bpress ()
	{
		PlayEatSound();
		GameObject.Find("t"+CurrentIndex).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("t"+CurrentIndex).GetComponent<tk2dButton>().enabled = false;
			// The index must advance before ShowCurrentStep, which reads CurrentIndex to pick the
			// next target.
			CurrentIndex=CurrentIndex+1;
			ShowCurrentStep();
	}

	public void PlayEatSound ()
	{
		// The wrap is checked before playing, so the sounds go eat1, eat2, eat3, eat1; after eat3
		// the index stays at 4 until the next call resets it.
		if(EatSoundIndex>3){
			EatSoundIndex=1;
		}
		GameObject.Find("eat"+EatSoundIndex).GetComponent<AudioSource>().Play();
		EatSoundIndex=EatSoundIndex+1;
	}




	public void rateus ()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		TsAdsManager.RateUs();
		
	}
	public void GoToLevelOne ()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		Application.LoadLevel(1);
	}
	public void GoToLevelZero ()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		Application.LoadLevel(0);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
