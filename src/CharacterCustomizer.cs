/*
 * Runs a decorating step in which a plate and then a cake object slide into view. The cake button
 * sends the cake away and brings in a serving plate, and three buttons each cycle one layer
 * through three sprite variants. Tween completion callbacks chain the intro: Start moves the
 * plate, whose move calls step1, and the exit move in bpress ends in btnall. The three press
 * handlers set r1, r2 and r3, and Update watches these flags to trigger the finish in step8.
 */
using UnityEngine;

public class CharacterCustomizer : MonoBehaviour
{
	public GameObject plate;
	public GameObject CakeObject;
	public GameObject ButtonOne;
	public GameObject ButtonTwo;
	public GameObject ButtonThree;
	public GameObject ServingPlate;
	
	void Start ()
	{
		// Clearing the flags and counters here means each button's first press shows variant 1 and
		// no layer counts as chosen yet.
		r1=false;
		r2=false;
		r3=false;
		p1=s1=c1=0;
		iTween.MoveTo (plate, iTween.Hash ("x", -1.17f,"y",-1.5f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "step1", "oncompletetarget", gameObject));
	}

	public void step1 ()
	{
		iTween.MoveTo (CakeObject, iTween.Hash ("x", 4.1f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		CakeObject.AddComponent<ScaleBtnEffect>();
	}

	public void bpress ()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
			// Halts any tween still running on the cake so the exit move below is not fought by an
			// earlier one.
			iTween.Stop(CakeObject);
		GameObject.Find("cake").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		iTween.MoveTo (CakeObject, iTween.Hash ("x", 6.1f,"y",1.65f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "btnall", "oncompletetarget", gameObject));
	}

	int p1;
	public void b1press()
	{
		
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// The counter goes 1, 2, 3 and then wraps: from 3 the fourth press gives 4, which resets
		// to 1, so the sprite name runs "p1", "p2", "p3", "p1".
		p1=p1+1;
		r1=true;
		if(p1>3){
			p1=1;
		}
		GameObject.Find("p").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("p").GetComponent<tk2dSprite>().SetSprite (GameObject.Find("p").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("p"+p1));
	}
	int s1;
	public void b2press()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		s1=s1+1;
		if(s1>3){
			s1=1;
		}
		r2=true;
		GameObject.Find("s").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("d").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("s").GetComponent<tk2dSprite>().SetSprite (GameObject.Find("s").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("s"+s1));
	}
	int c1;
	public void b3press()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		c1=c1+1;
		if(c1>3){
			c1=1;
		}
		r3=true;
		GameObject.Find("c").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("c").GetComponent<tk2dSprite>().SetSprite (GameObject.Find("c").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("c"+c1));
	}
	bool r1;
	bool r2;
	bool r3;
	void Update ()
	{
		// Once all three layers are picked, only r1 is cleared so step8 does not run every frame;
		// r2 and r3 stay true, so a later b1press triggers step8 again.
		if(r1==true&&r2==true&&r3==true){
			r1=false;
	step8();
		}
	}

	public void gonext()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		Application.LoadLevel(9);
	}

public void step8 ()
	{
		GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
		// The end sound is restarted only when it is idle, because step8 can run again after
		// further presses.
		if(GameObject.Find("end").GetComponent<AudioSource>().isPlaying==false){
		GameObject.Find("end").GetComponent<AudioSource>().Play();
		}
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash ("x", 3.79f,"y",-2.59f, "time", 2.1f,"delay", 1f, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",1.4f,"y",1.2f,"time", 0.9f,"easetype", iTween.EaseType.easeInQuad,"loopType",iTween.LoopType.pingPong));

	}

	public void btnall ()
	{
		iTween.MoveTo (ServingPlate, iTween.Hash ("x", 3.96f,"y", 0.22f,
			"time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", string.Empty, "oncompletetarget", gameObject));

	}
}
