/*
 * Runs a timed step. After the plate slides in, PieceOne becomes draggable, and once s7_drag
 * places it and enables "button", pressing that button starts a ten-step countdown that ends with
 * the finish effects and the "next" button.
 */
using UnityEngine;
using System.Collections;

public class StageSevenController : MonoBehaviour
{
	public GameObject plate;
	public GameObject PieceOne;
	public GameObject PieceTwo;
	public GameObject border;
	public tk2dTextMesh time;
	
	void Start ()
	{
		// The button stays disabled until s7_drag enables it when the piece is placed.
		GameObject.Find("button").GetComponent<tk2dButton>().enabled = false;
		time = GameObject.Find("time").GetComponent<tk2dTextMesh>();
		iTween.MoveTo (plate, iTween.Hash ("x", -2.18f,"y",-1.85f, "time", 1.5f,"delay", 0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "step1", "oncompletetarget", gameObject));
	}

	public void step1 ()
	{
		PieceOne.AddComponent<s7_drag>();
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}

	int i;
	public void bpress ()
	{
		i = 10;
		GameObject.Find("button").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("tick").GetComponent<AudioSource>().Play();
		GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		// The first tick comes after 0.5 s and later ticks every 0.6 s, so the display counts 9
		// down to 0 and finishes about 0.5 + 9 × 0.6 = 5.9 s after the press.
		StartCoroutine(countdown(0.5f));
	}

	IEnumerator countdown( float duration )
	{
		yield return new WaitForSeconds( duration );
		i = i-1;
		time.text = string.Format("" + i );
		if(i>=1){
		// Each run schedules at most one successor, and it stops scheduling once i reaches 0.
		StartCoroutine(countdown(0.6f));
		}
		if(i==0){
			GameObject.Find("tick").GetComponent<AudioSource>().Stop();
			GameObject.Find("end").GetComponent<AudioSource>().Play();
			GameObject.Find("button").GetComponent<tk2dButton>().enabled = false;
			iTween.MoveTo (GameObject.Find("next"), iTween.Hash ("x", 3.79f,"y",-2.59f, "time", 2.1f,"delay", 1f, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("x",1.4f,"y",1.2f,"time", 0.9f,"easetype", iTween.EaseType.easeInQuad,"loopType",iTween.LoopType.pingPong));
			GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
			GameObject.Find("ca22").GetComponent<tk2dSprite>().SetSprite (GameObject.Find("ca22").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bbb"));
		}
	}

	public void gonext()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		Application.LoadLevel(8);
	}

	void Update ()
	{
	}
}
