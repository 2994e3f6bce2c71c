/*
 * Drives the title scene: the title slides in, and its tween completion calls step1 to slide in
 * the play and rate objects. Escape slides the object "d" on screen and sets GameManager's
 * exit-dialog flag, which blocks RateUs until DeclineExit clears it and slides "d" back off;
 * ConfirmExit quits.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour 
{

	public GameObject title;
	public GameObject play;
	public GameObject rate;

	void Start () 
	{
		// Windowed mode is set once at start; landscape is forced separately every frame in
		// Update.
		Screen.fullScreen = false;
		iTween.MoveTo (title, iTween.Hash ("x", -2.439f, "y", 1.132f, "time", 1.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step1", "oncompletetarget", gameObject));

	}

	public void step1()
	{
		iTween.MoveTo (play, iTween.Hash ("x", 3.56f, "y", 0.63f, "time", 1.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
		iTween.MoveTo (rate, iTween.Hash ("x", 4.14f, "y", -1f, "time", 1.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
	}
		
	public void gonext()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// Loads scene index 1 from the build settings.
		Application.LoadLevel (1);
	}

	public void DeclineExit()
	{
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo (GameObject.Find ("d"), iTween.Hash ("x", 7.16f, "y", 0f, "time", 1.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
	}

	public void rateu()
	{
		GameObject.Find ("click").GetComponent<AudioSource>().Play();
		TsAdsManager.RateUs();
	}

	public void ConfirmExit()
	{
		Application.Quit ();
	}

	void Update () 
	{
		// Reassigned every frame, so the screen stays landscape-left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			GameManager.Instance.b_ExitDialogEnable = true;
			iTween.MoveTo (GameObject.Find ("d"), iTween.Hash ("x", 0.16f, "y", 0f, "time", 1.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "", "oncompletetarget", gameObject));
		}
	}
}
