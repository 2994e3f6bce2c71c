/*
 * Runs a scripted kitchen scene as a chain of numbered steps. Most steps start the next one in one
 * of three ways: an iTween oncomplete callback, a coroutine timer, or the drop handler of a drag
 * component attached to an object. Milk, water and floor each go through the same cycle: slide to
 * the staging point (-2.31,-1.19), become draggable, tilt by -64.97 degrees once dropped, play a
 * pour effect, wait, tilt back and slide off to (7.17,1.45). The mixer then enters, shakes in a
 * ping-pong tween that is cut off after 4 s, and leaves, and the last step brings in the object
 * found as "next". The drag components reach back by finding this component on the object named
 * "s6", so the script must sit on that object.
 */
using UnityEngine;
using System.Collections;

public class KitchenSequence : MonoBehaviour {

	public GameObject bowl;
	public GameObject milk;
	public GameObject water;
	public GameObject floor;
	public GameObject mixer;
	
	/// <summary>
	/// The bowl slides in first, and its arrival calls step1. Every oncomplete string is sent to
	/// this object because oncompletetarget is gameObject, so renaming a step means changing the
	/// string that names it.
	/// </summary>
	void Start () {
		iTween.MoveTo(bowl,iTween.Hash("x",3.08f,"y",-1.03f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step1",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// Brings the milk to the staging point that water, floor and mixer reuse later; step2 runs
	/// only when this 1.5 s linear move ends.
	/// </summary>
	public void step1(){
		iTween.MoveTo(milk,iTween.Hash("x",-2.31f,"y",-1.19f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step2",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// Pauses the chain for the player. The added s6_drag records the milk's position at the
	/// staging point in its Start, and only its drop handler calls step3. "ii2" is set to full
	/// alpha here.
	/// </summary>
	public void step2(){
		milk.AddComponent<s6_drag> ();
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	/// <summary>
	/// Reached from s6_drag once the milk has snapped into place; the tilt takes 0.5 s.
	/// </summary>
	public void step3(){
		iTween.RotateTo(milk,iTween.Hash("Z",-64.97,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step4",
		                "oncompletetarget", gameObject
		                ));
	}
	
	/// <summary>
	/// Shows "mm" and plays "drop2", then hands the wait to waitforAnimation2, which ends the pour
	/// after 2 s.
	/// </summary>
	public void step4(){

		GameObject.Find("mm").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
		GameObject.Find("drop2").GetComponent<AudioSource>().Play();
		
		StartCoroutine(waitforAnimation2(2f));
	}
	
	/// <summary>
	/// The milk leaves for (7.17,1.45), the exit point shared by all four objects, and its arrival
	/// brings in the water.
	/// </summary>
	public void step5(){
		iTween.MoveTo(milk,iTween.Hash("x",7.17f,"y",1.45f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step6",
		              "oncompletetarget", gameObject
		              ));
	}
	
	public void step6(){
		iTween.MoveTo(water,iTween.Hash("x",-2.31f,"y",-1.19f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step7",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// Same pause as step2, but with s6_drag2, whose drop handler calls step8.
	/// </summary>
	public void step7(){
		water.AddComponent<s6_drag2> ();

		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	/// <summary>
	/// The water tilt uses the same angle and time as step3, then continues to step9.
	/// </summary>
	public void step8(){
		iTween.RotateTo(water,iTween.Hash("Z",-64.97,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step9",
		                "oncompletetarget", gameObject
		                ));
	}
	
	/// <summary>
	/// Pour for the water: shows "ww" and plays "drop2"; waitforAnimation3 ends it after 2 s.
	/// </summary>
	public void step9(){

		GameObject.Find("ww").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
		GameObject.Find("drop2").GetComponent<AudioSource>().Play();
		StartCoroutine(waitforAnimation3(2f));
	}
	
	public void step10(){
		iTween.MoveTo(water,iTween.Hash("x",7.17f,"y",1.45f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step11",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// Starts only after the water has reached the exit point.
	/// </summary>
	public void step11(){
		iTween.MoveTo(floor,iTween.Hash("x",-2.31f,"y",-1.19f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step12",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// s6_drag3 drives step13 when the floor object is dropped.
	/// </summary>
	public void step12(){
		floor.AddComponent<s6_drag3> ();

		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	public void step13(){
		iTween.RotateTo(floor,iTween.Hash("Z",-64.97,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step14",
		                "oncompletetarget", gameObject
		                ));
	}
	
	/// <summary>
	/// The floor pour uses different effects: the "rrr" particle system, the "drop" clip, and a 0.9
	/// s shrink of "ff" to 0.1 scale. Its wait is 3 s rather than 2 s.
	/// </summary>
	public void step14(){

		GameObject.Find("rrr").GetComponent<ParticleSystem>().Play();
		GameObject.Find("drop").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("ff"),iTween.Hash("x",0.1f,"y",0.1f,"time",0.9f,"easetype",iTween.EaseType.linear));
		StartCoroutine(waitforAnimation4(3f));
	}
	
	public void step15(){
		iTween.MoveTo(floor,iTween.Hash("x",7.17f,"y",1.45f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step16",
		              "oncompletetarget", gameObject
		              ));
	}
	
	public void step16(){
		iTween.MoveTo(mixer,iTween.Hash("x",-2.31f,"y",-1.19f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step17",
		              "oncompletetarget", gameObject
		              ));
	}
	
	/// <summary>
	/// Attaches s6_drag4 to the mixer and lights "ii2" as in the other hand-off steps; the chain
	/// resumes at step18.
	/// </summary>
	public void step17(){
		mixer.AddComponent<s6_drag4> ();

		GameObject.Find("ii2").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	/// <summary>
	/// Shakes the mixer between its position and (3.36,-0.47) in 0.5 s legs. step19 is this tween's
	/// completion callback, while waitforAnimation5 runs separately and ends the shake after 4 s.
	/// </summary>
	public void step18(){
		iTween.MoveTo(mixer,iTween.Hash("x",3.36f ,"y",-0.47f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
		              "oncomplete","step19",
		              "oncompletetarget", gameObject
		              ));
		
		StartCoroutine(waitforAnimation5(4f));
	}
	
	/// <summary>
	/// Hides "m", "w" and "f" with zero alpha and shows "a" at full alpha.
	/// </summary>
	public void step19(){
		GameObject.Find("m").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		GameObject.Find("w").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		GameObject.Find("f").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		GameObject.Find("a").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
		
		
	}
	
	public void step20(){
		// Looks up the sprite named "55" in the collection of "a" itself and switches "a" to it
		// before the mixer leaves; step21 follows on arrival.
		GameObject.Find("a").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("a").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("55"));
		iTween.MoveTo(mixer,iTween.Hash("x",7.17f,"y",1.45f,"time",1.5f,"delay",0f,"easetype",iTween.EaseType.linear,
		              "oncomplete","step21",
		              "oncompletetarget", gameObject
		              ));
	}
	
	public void step21(){

		// Final step: plays the ending clip and particles. "next" then moves in after a 1 s delay
		// with an elastic ease, while a separate ping-pong scale on it keeps looping.
		GameObject.Find("end").GetComponent<AudioSource>().Play();
		GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
		
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.79f,"y",-2.59f,"time",2.1f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic,
		              "oncomplete","",
		              "oncompletetarget", gameObject
		              ));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",1.4f,"y",1.2f,"time",0.9f,"easetype",iTween.EaseType.easeInBounce,"loopType",iTween.LoopType.pingPong));
	}
	
	public void gonext(){
		// Plays the click clip, then loads the scene at build index 7.
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		Application.LoadLevel (7);
	}
	
	
	/// <summary>
	/// Timer behind step4. After the wait it stops the clip and tilts the milk back to 0, and that
	/// tilt's completion calls step5. "mm" is swapped for "m" at once, not after the tilt, because
	/// RotateTo does not block.
	/// </summary>
	IEnumerator waitforAnimation2(float duration){
		yield return new WaitForSeconds(duration);
		GameObject.Find("drop2").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(milk,iTween.Hash("Z",0,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step5",
		                "oncompletetarget", gameObject
		                ));
		GameObject.Find("mm").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		GameObject.Find("m").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	/// <summary>
	/// Water counterpart of waitforAnimation2: it leads to step10 and swaps "ww" for "w".
	/// </summary>
	IEnumerator waitforAnimation3(float duration){
		yield return new WaitForSeconds(duration);
		GameObject.Find("drop2").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(water,iTween.Hash("Z",0,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step10",
		                "oncompletetarget", gameObject
		                ));
		GameObject.Find("ww").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,0f);
		GameObject.Find("w").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	/// <summary>
	/// Floor counterpart: it also stops the "rrr" particles, shows "f", and leads to step15.
	/// </summary>
	IEnumerator waitforAnimation4(float duration){
		yield return new WaitForSeconds(duration);
		GameObject.Find("drop").GetComponent<AudioSource>().Stop();
		GameObject.Find("rrr").GetComponent<ParticleSystem>().Stop();
		iTween.RotateTo(floor,iTween.Hash("Z",0,"time",0.5f,"easetype",iTween.EaseType.linear,"delay",0f,
		                "oncomplete","step15",
		                "oncompletetarget", gameObject
		                ));
		GameObject.Find("f").GetComponent<tk2dSprite>().color= new Color(1f,1f,1f,1f);
	}
	
	IEnumerator waitforAnimation5(float duration){
		yield return new WaitForSeconds(duration);
		// Stopping every tween on the mixer ends the ping-pong loop.
		iTween.Stop (mixer);
		GameObject.Find("a").GetComponent<tk2dSpriteAnimator>().Stop();
		// Called directly, not through a tween callback, so the mixer's exit begins right after
		// the 4 s wait.
		step20();
	}
	
	void Update () {
		
	}
}
