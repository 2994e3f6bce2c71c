using UnityEngine;

/// <summary>
/// Plating scene. Buttons b1 to b6 unlock one at a time, and each press brings itemN in for the
/// player to drag onto its outline "itemNa".
/// </summary>
public class PlatingScene : MonoBehaviour
{
    private bool f1;
    private bool f2;
    /// <summary>
    /// Number of the current button and item, 0 to 7. It reaches 7 after the sixth item is placed,
    /// which ends the level.
    /// </summary>
    private int i;
    public GameObject plate;
    public GameObject SecondBun;
    public GameObject FirstBun;

    private void Start()
    {
        // The interstitial shown at the start of the frying scene is loaded here.
        TsAdsManager.InitializeAdmobInterstitial();
        this.f1 = true;
        this.f2 = true;
        GameObject.Find("b1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("b2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("b3").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("b4").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("b5").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("b6").GetComponent<tk2dButton>().enabled = false;
        this.i = 0;
        iTween.MoveTo(this.plate, iTween.Hash("x", -1.17f, "y", -1.85f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "step1", "oncompletetarget", base.gameObject));
    }

    public void step1()
    {
        iTween.MoveTo(this.FirstBun, iTween.Hash("x", 4.1f, "y", 1.65f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "AdvanceButton", "oncompletetarget", base.gameObject));
    }

    public void AdvanceButton()
    {
        this.i++;
        // At 7 no "b7" exists, so the lookup is skipped. Update reacts to 7 instead.
        if (this.i != 7)
        {
            GameObject button = GameObject.Find("b" + this.i);
            button.GetComponent<tk2dButton>().enabled = true;
            button.AddComponent<ScaleBtnEffect>();
        }
    }

    public void bpress()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        GameObject.Find("b" + this.i).GetComponent<tk2dButton>().enabled = false;
        iTween.Stop(GameObject.Find("b" + this.i));
        // Items 1 to 3 come in on the left at x -3.46, and items 4 to 6 on the right at x 3.22.
        if (this.i < 4)
        {
            iTween.MoveTo(GameObject.Find("item" + this.i), iTween.Hash("x", -3.46f, "y", 1.35f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "AttachItemDrag", "oncompletetarget", base.gameObject));
        }
        else
        {
            iTween.MoveTo(GameObject.Find("item" + this.i), iTween.Hash("x", 3.22f, "y", 1.35f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "AttachItemDrag", "oncompletetarget", base.gameObject));
        }
    }

    /// <summary>
    /// Added only after the fly-in so s3_drag.Start records the landed position as the return
    /// point.
    /// </summary>
    public void AttachItemDrag()
    {
        GameObject.Find("item" + this.i).AddComponent<ScaleBtnEffect>();
        GameObject.Find("item" + this.i).AddComponent<s3_drag>();
    }

    public void step8()
    {
        GameObject.Find("end").GetComponent<AudioSource>().Play();
        GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.79f, "y", -2.59f, "time", 2.1f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 1.4f, "y", 1.2f, "time", 0.9f, "easetype", iTween.EaseType.easeInBounce, "loopType", iTween.LoopType.pingPong));
    }

    public void gonext()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        // Loads the scene at build index 4.
        Application.LoadLevel(4);
    }

    private void Update()
    {
        // The f1 and f2 flags make each bun move run once even though Update polls every frame.
        // When i reaches 4, the first bun leaves and the second comes in.
        if ((this.i == 4) && this.f1)
        {
            this.f1 = false;
            iTween.MoveTo(this.FirstBun, iTween.Hash("x", 6.1f, "y", 1.65f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
            iTween.MoveTo(this.SecondBun, iTween.Hash("x", -3.75f, "y", 1.65f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
        }
        if ((this.i == 7) && this.f2)
        {
            this.f2 = false;
            // When i reaches 7, after all six items are placed, the second bun moves and then
            // step8 shows the next button.
            iTween.MoveTo(this.SecondBun, iTween.Hash("x", -7.75f, "y", 1.65f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "step8", "oncompletetarget", base.gameObject));
        }
    }
}
