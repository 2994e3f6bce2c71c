/*
 * Drives the pouring and topping step as a chain of iTween animations, each finishing by calling
 * the next step method on this object by name. Picking a topping swaps sprites and brings in the
 * bowl. Dropping the bowl on its target (s5_drag) tilts it and drops pieces i1 to i3. The milk and
 * bowl2 then follow the same pattern of moving in, becoming draggable and finishing. Update waits
 * for two children under "t", after which the cap arrives and button b is enabled. Its press plays
 * the mixing animation, the finish effects and an ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PourScene : MonoBehaviour {


	public GameObject bowl,milk,bowl2;
	public bool finn;
	void Start () {
		// The button stays disabled until step13, so bpress cannot run before the cap is in place.
		GameObject.Find("b").GetComponent<tk2dButton>().enabled = false;
		finn=true;
		// This tween has no completion callback, so the scene waits here until one of the Select
		// methods is called.
		iTween.MoveTo(GameObject.Find("d"), iTween.Hash( "x",0.19f,"y", -0.33f, "time",2f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
	}
	/// <summary>
	/// Both Select methods differ only in the sprite names they load. The same t21 and t22 objects
	/// become draggable in step11, so their look follows the chosen topping.
	/// </summary>
	public void SelectStrawberryTopping()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();

		iTween.MoveTo(GameObject.Find("d"), iTween.Hash( "x",9.19f,"y", -0.33f, "time",2f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step0","oncompletetarget",gameObject));

		GameObject.Find("shake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("shake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("stabary-shake"));
		GameObject.Find("t22").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("t22").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("s2"));
		GameObject.Find("t21").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("t21").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("s1"));
	}
	public void SelectMangoTopping()
	{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("d"), iTween.Hash( "x",9.19f,"y", -0.33f, "time",2f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step0","oncompletetarget",gameObject));

		GameObject.Find("shake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("shake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mango-milk-shake"));
		GameObject.Find("t22").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("t22").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Mango-pece_1"));
		GameObject.Find("t21").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("t21").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mango-peace_2"));

	}
	/// <summary>
	/// Reached only from the "d" tween started by a Select method.
	/// </summary>
	public void step0()
	{
		iTween.MoveTo(bowl, iTween.Hash( "x",-1.17f,"y", -1.5f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step1","oncompletetarget",gameObject));
	}
	public void step1()
	{
		// The bowl gets its drag component only after its tween ends. When dropped on the target
		// area, s5_drag calls TiltBowlToPour.
		bowl.AddComponent<s5_drag>();
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	}
	public void step2()
	{
		// The pieces are moved under s5 before tweening, so from here on their positions no longer
		// follow their previous parent.
		GameObject.Find("i1").transform.parent=GameObject.Find("s5").transform;
		GameObject.Find("i2").transform.parent=GameObject.Find("s5").transform;
		GameObject.Find("i3").transform.parent=GameObject.Find("s5").transform;
		iTween.MoveTo(GameObject.Find("i1"), iTween.Hash( "x",2.04f,"y", 0.67f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("i2"), iTween.Hash( "x",2.29f,"y", 0.59f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		// All three tweens last 1.5 s, so only the last one carries the step3 callback. step3
		// repeats this with 0.5 s tweens and step4.
		iTween.MoveTo(GameObject.Find("i3"), iTween.Hash( "x",1.72f,"y", 0.604f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step3","oncompletetarget",gameObject));
	}
	public void step3()
	{
		GameObject.Find("i1").GetComponent<tk2dSprite>().SortingOrder=25;
		GameObject.Find("i2").GetComponent<tk2dSprite>().SortingOrder=25;
		GameObject.Find("i3").GetComponent<tk2dSprite>().SortingOrder=25;
			GameObject.Find("drop").GetComponent<AudioSource>().Play();
			GameObject.Find("drop").GetComponent<AudioSource>().Play();
			GameObject.Find("drop").GetComponent<AudioSource>().Play();
			GameObject.Find("drop").GetComponent<AudioSource>().Play();

		iTween.MoveTo(GameObject.Find("i1"), iTween.Hash( "x",2.24f,"y", -0.25f, "time",0.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("i2"), iTween.Hash( "x",2.38f,"y", 0.18f, "time",0.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("i3"), iTween.Hash( "x",1.85f,"y", -0.01f, "time",0.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step4","oncompletetarget",gameObject));
	}
	public void step4()
	{
		GameObject.Find("drop").GetComponent<AudioSource>().Play();
		
		 // Rotates the bowl back upright after a 1.5 s pause. step5 then moves it off to (7.17,
		 // 1.45).
		 iTween.RotateTo(bowl,iTween.Hash( "Z",0, "time",1f,"easetype",iTween.EaseType.linear,"delay",1.5f,"oncomplete","step5","oncompletetarget",gameObject));
	}
	public void step5()
	{
		iTween.MoveTo(bowl, iTween.Hash( "x",7.17f,"y", 1.45f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step6","oncompletetarget",gameObject));
	}
	public void step6()
	{
		iTween.MoveTo(milk, iTween.Hash( "x",-1.17f,"y", -1.31f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step7","oncompletetarget",gameObject));
	}
	public void step7()
	{
		// The milk gets s5_drag2 only after its tween ends, so it cannot be dragged while still
		// moving in.
		milk.AddComponent<s5_drag2>();
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	}
	public void step8()
	{
		GameObject.Find("mm").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("drop2").GetComponent<AudioSource>().Play();
		// The pour lasts the coroutine's 2 seconds, and drop2 keeps playing until
		// waitforAnimation2 stops it.
		StartCoroutine(waitforAnimation2(2));
	}
	/// <summary>
	/// Waits duration seconds, then stops the pour sound, rotates the milk back (ending in step9)
	/// and swaps the mm sprite for m by alpha.
	/// </summary>
	private IEnumerator waitforAnimation2(float duration )
	{
		yield return new WaitForSeconds(duration);
		GameObject.Find("drop2").GetComponent<AudioSource>().Stop();
		
		 iTween.RotateTo(milk,iTween.Hash( "Z",0, "time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,"oncomplete","step9","oncompletetarget",gameObject));
		GameObject.Find("mm").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("m").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	}
	public void step9()
	{
		iTween.MoveTo(milk, iTween.Hash( "x",7.17f,"y", 1.45f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step10","oncompletetarget",gameObject));
	}
	public void step10()
	{
		iTween.MoveTo(bowl2, iTween.Hash( "x",-1.17f,"y", -1.5f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step11","oncompletetarget",gameObject));
	}
	public void step11()
	{
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		
		// After these pieces become draggable, nothing else advances the scene until Update sees
		// exactly two children under "t".
		GameObject.Find("t22").AddComponent<s5_drag3>();
		GameObject.Find("t21").AddComponent<s5_drag3>();
	}
	public void step12()
	{
		iTween.MoveTo(GameObject.Find("cap"), iTween.Hash( "x",2.11f,"y", 0.54f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step13","oncompletetarget",gameObject));
	}
	public void step13()
	{
		GameObject.Find("ii3").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("b").GetComponent<tk2dButton>().enabled = true;

	}
	
	/// <summary>
	/// Called from s5_drag when the bowl is dropped on its target. It tilts the bowl to -77.97
	/// degrees on Z after 0.2 s and then continues with step2.
	/// </summary>
	public void TiltBowlToPour()
	{
		
		 iTween.RotateTo(bowl,iTween.Hash( "Z",-77.97, "time",0.7f,"easetype",iTween.EaseType.linear,"delay",0.2f,"oncomplete","step2","oncompletetarget",gameObject));
	}
	public void TiltMilkToPour()
	{
		// The same tilt for the milk, but faster and without delay, leading to step8 and the timed
		// pour.
		iTween.RotateTo(milk,iTween.Hash( "Z",-77.97, "time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,"oncomplete","step8","oncompletetarget",gameObject));
	}
	/// <summary>
	/// Bound to button b, which is enabled in step13. It plays the click and mixing sounds, hides
	/// the ii3 hint, starts the rotate animation and then waits 2 seconds in waitforAnimation3.
	/// </summary>
	public void bpress()
	{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("mi").GetComponent<AudioSource>().Play();
		GameObject.Find("ii3").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("rotate").GetComponent<tk2dSpriteAnimator>().Play();
		StartCoroutine(waitforAnimation3(2));
	
	}
	
	/// <summary>
	/// After duration seconds it stops the mixing sound, shows the finished shake, plays the end
	/// sound and particles, shows an ad, and brings in the next button with a looping ping-pong
	/// scale.
	/// </summary>
	private IEnumerator waitforAnimation3(float duration )
	{
		yield return new WaitForSeconds(duration);
		GameObject.Find("mi").GetComponent<AudioSource>().Stop();

		GameObject.Find("shake").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("end").GetComponent<AudioSource>().Play();
		GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
		TsAdsManager.ShowUnityAd ();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash( "x", 3.79f,"y",-2.59f,"time",2.1f, "delay",1f,"easetype", iTween.EaseType.easeOutElastic,"oncomplete","","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash( "x", 1.4f,"y",1.2f,"time",0.9f,"easetype", iTween.EaseType.easeInBounce,"loopType",iTween.LoopType.pingPong));


	}
	public void gonext()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
	// Loads the scene at build index 6.
	Application.LoadLevel(6);

	}
	void Update () {

		// finn makes this fire once. On the first frame where "t" has exactly two children, it
		// clears the flag and sends bowl2 away, which leads on to step12 and step13.
		if(GameObject.Find("t").transform.childCount==2&&finn)
		{
			finn = false;
			iTween.MoveTo(bowl2, iTween.Hash( "x",-7.44f,"y", -1.006f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete","step12","oncompletetarget",gameObject));
		}
	}
}
