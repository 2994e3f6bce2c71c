/*
 * Runs the cutting step as a chain of iTween animations, each ending by calling the next method
 * here by name. The knife enters and becomes draggable, and each cut in s4_drag sets a GameManager
 * flag and calls back here. Once both flags are set, the knife leaves, the bowl enters and the
 * tagged pieces become draggable. Update watches the child count of "t" to start the ending.
 */
using UnityEngine;

public class CuttingScene : MonoBehaviour {
	public GameObject knife;
	public GameObject bowl;
	public GameObject []objects;

bool finish;
void Start () {
		// Both flags must start at 0, because step2 and s4_drag read them to decide which cuts
		// remain.
		GameManager.Instance.cut1=0;
		GameManager.Instance.cut2=0;
		finish = true;
				MoveKnifeIn ();
	}
	/// <summary>
	/// Re-entered from step2 while a cut is missing. Each arrival runs step1, which adds a fresh
	/// s4_drag, because the previous one destroys itself after a cut.
	/// </summary>
	public void MoveKnifeIn()
	{
				iTween.MoveTo(knife, iTween.Hash( "x",3.66f,"y", -1.74f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step1","oncompletetarget",gameObject));
	}
	public void step1()
	{
		knife.AddComponent<s4_drag>();
		GameObject.Find("i").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	}
	/// <summary>
	/// Runs after each cut's punch animation. With cut1=1 and cut2=0 the knife comes back for the
	/// second cut. With both at 1 it slides off to x=-6 and the chain goes on to step3.
	/// </summary>
	public void step2()
	{
		if(GameManager.Instance.cut1==0||GameManager.Instance.cut2==0)
		{
			MoveKnifeIn ();
			}else
			{
				iTween.MoveTo(knife, iTween.Hash( "x",-6f,"y", -1.74f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step3","oncompletetarget",gameObject));
		GameObject.Find("well").GetComponent<AudioSource>().Play();
			}
	}
	public void step3()
	{
		iTween.MoveTo(bowl, iTween.Hash( "x",-3.38f,"y", -1.651f, "time",1.5f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step4","oncompletetarget",gameObject));
	}
	public void step4()
	{
		
		// Pieces are found by tag only at this point, so only objects tagged "cut" when the bowl
		// arrives get s4_drag2.
		objects = GameObject.FindGameObjectsWithTag("cut");
		foreach(GameObject game in objects)
		{
			game.AddComponent<ScaleBtnEffect>();
			game.AddComponent<s4_drag2>();
		}		

	
	}
	public void step8()
	{

		GameObject.Find("end").GetComponent<AudioSource>().Play();
		GameObject.Find("ends").GetComponent<ParticleSystem>().Play();


		iTween.MoveTo(GameObject.Find("next"),iTween.Hash( "x", 3.79f,"y",-2.59f,"time",2.1f, "delay",1f,"easetype", iTween.EaseType.easeOutElastic,"oncomplete","","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash( "x", 1.4f,"y",1.2f,"time",0.9f,"easetype", iTween.EaseType.easeInBounce,"loopType",iTween.LoopType.pingPong));

	}
	
	/// <summary>
	/// Called by s4_drag after it sets cut1. The punch ends in step2, and the alpha changes hide t1
	/// and show t11 and t12.
	/// </summary>
	public void OnFirstCutDone()
	{
		iTween.PunchPosition(knife, iTween.Hash( "y",-1.71f,"time",1f, "oncomplete","step2","oncompletetarget",gameObject));
		GameObject.Find("t1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("t11").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("t12").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	
	}
	public void OnSecondCutDone()
	{
		iTween.PunchPosition(knife, iTween.Hash( "y",-1.93f,"time",1f, "oncomplete","step2","oncompletetarget",gameObject));
		GameObject.Find("t2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("t21").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("t22").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	
	}
	public void gonext()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();

			Application.LoadLevel(5);

		
	}
	void Update () {
		// Each placed piece is reparented under "t" by s4_drag2. At exactly four children the bowl
		// leaves, and clearing finish stops later frames from restarting the tween.
		if(GameObject.Find("t").transform.childCount==4&&finish)
		{
			finish = false;
			iTween.MoveTo(bowl, iTween.Hash( "x",-6.38f,"y", -1.651f, "time",1.5f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","step8","oncompletetarget",gameObject));
		}
	
	}
}
