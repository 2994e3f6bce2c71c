using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the frying scene as a chain of iTween oncomplete callbacks: oil, egg, then oil again and
/// the patty, then the plate and the next button. Every callback name passed as "oncomplete" must
/// match a public method here.
/// </summary>
public class FryingScene : MonoBehaviour
{
    public GameObject eggs;
    public GameObject pan;
    public GameObject pan2;
    public GameObject pati;
    public GameObject plates;
    public GameObject oil;
    /// <summary>
    /// True while the egg is the item being fried. bpress reads it to choose between the egg finish
    /// (step2) and the patty finish (step6).
    /// </summary>
    private bool fryingEgg;
    /// <summary>
    /// Selects the pass of the oil sequence: 0 is the first pass before the egg, 1 is the second
    /// pass before the patty. PourOilEffect and ReturnOil branch on it.
    /// </summary>
    private int oilPass;

    private void Start()
    {
        // The fry button stays off until an item is in the pan. OnEggCracked or play2 turns it back
        // on.
        GameObject.Find("b").GetComponent<tk2dButton>().enabled = false;
        TsAdsManager.ShowAdmobInterstitial();
        this.oilPass = 0;
        this.fryingEgg = true;
        this.SlideOilIn();
    }

    public void SlideOilIn()
    {
        // Slides the oil bottle into view. step0 then makes it draggable, so the bottle cannot be
        // grabbed mid-slide.
        iTween.MoveTo(this.oil, iTween.Hash("x", -2.52f, "y", -1.21f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step0", "oncompletetarget", base.gameObject));
    }

    public void step0()
    {
        this.oil.AddComponent<ScaleBtnEffect>();
        this.oil.AddComponent<s2_drag3>();
    }

    public void step00()
    {
        iTween.MoveTo(this.eggs, iTween.Hash("x", -1.79f, "y", -1.85f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step1", "oncompletetarget", base.gameObject));
    }

    public void step1()
    {
        this.eggs.AddComponent<s2_drag>();
        this.eggs.AddComponent<ScaleBtnEffect>();
    }

    public void step2()
    {
        // From here on the next fry press goes to the patty branch in bpress.
        this.fryingEgg = false;
        GameObject.Find("burn").GetComponent<AudioSource>().Stop();
        GameObject.Find("fire").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        // The pan's own "egg" object gets the fried sprite. The dragged eggs object was already
        // hidden in OnEggCracked.
        tk2dSprite eggSprite = GameObject.Find("egg").GetComponent<tk2dSprite>();
        eggSprite.SetSprite(eggSprite.Collection.GetSpriteIdByName("Fried-Egg2"));
        // Slides the egg pan off to x 6.6 after a 1 s delay. step3 then brings in pan2.
        iTween.MoveTo(this.pan, iTween.Hash("x", 6.6f, "y", -0.83f, "time", 1.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step3", "oncompletetarget", base.gameObject));
    }

    public void step3()
    {
        iTween.MoveTo(this.pan2, iTween.Hash("x", 2.9708f, "y", -0.81f, "time", 1.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step4", "oncompletetarget", base.gameObject));
    }

    public void step4()
    {
        // Set before SlideOilIn so the second pour and return take the patty branch.
        this.oilPass = 1;
        this.SlideOilIn();
    }

    public void step44()
    {
        iTween.MoveTo(this.pati, iTween.Hash("x", -1.79f, "y", -1.85f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step5", "oncompletetarget", base.gameObject));
    }

    public void step5()
    {
        this.pati.AddComponent<s2_drag2>();
        this.pati.AddComponent<ScaleBtnEffect>();
    }

    public void step6()
    {
        this.fryingEgg = false;
        GameObject.Find("burn").GetComponent<AudioSource>().Stop();
        GameObject.Find("fire").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        tk2dSprite patiSprite = this.pati.GetComponent<tk2dSprite>();
        patiSprite.SetSprite(patiSprite.Collection.GetSpriteIdByName("bb2"));
        iTween.MoveTo(this.pan2, iTween.Hash("x", 6.6f, "y", -0.83f, "time", 1.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step7", "oncompletetarget", base.gameObject));
    }

    public void step7()
    {
        iTween.MoveTo(this.plates, iTween.Hash("x", -2.29f, "y", -1.59f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step8", "oncompletetarget", base.gameObject));
    }

    public void step8()
    {
        GameObject.Find("end").GetComponent<AudioSource>().Play();
        GameObject.Find("ends").GetComponent<ParticleSystem>().Play();
        // The empty oncomplete string leaves nothing to call when the next button lands.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.79f, "y", -2.59f, "time", 2.1f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
        // Pulses the next button by scaling between its current size and 1.4 x 1.2, looping
        // without end.
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("x", 1.4f, "y", 1.2f, "time", 0.9f, "easetype", iTween.EaseType.easeInBounce, "loopType", iTween.LoopType.pingPong));
    }

    public void bpress()
    {
        // Disabled at once so a second press during the 2 s wait cannot start a second coroutine.
        GameObject.Find("b").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("burn").GetComponent<AudioSource>().Play();
        GameObject.Find("i2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("fire").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        if (this.fryingEgg)
        {
            // Both finishes wait 2 s so the burn sound and fire show before the pan moves.
            base.StartCoroutine(this.waitforAnimation2(2f));
        }
        else
        {
            base.StartCoroutine(this.waitforAnimation3(2f));
        }
    }

    public void play1()
    {
        GameObject.Find("break").GetComponent<AudioSource>().Play();
        this.eggs.GetComponent<tk2dSpriteAnimator>().Play();
        // Assigning the delegate rather than using += means only OnEggCracked runs when the clip
        // ends.
        this.eggs.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = this.OnEggCracked;
    }

    public void play2()
    {
        // The patty is parented to pan2 so it moves with that pan when step6 slides it away.
        this.pati.transform.parent = this.pan2.transform;
        this.pati.transform.localPosition = new Vector3(-0.65f, 0.14f, 0f);
        GameObject.Find("i2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("b").GetComponent<tk2dButton>().enabled = true;
    }

    private void OnEggCracked(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        // The dragged eggs sprite is hidden and the in-pan egg sprite is shown in its place.
        this.eggs.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("egg").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("i2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("b").GetComponent<tk2dButton>().enabled = true;
    }

    private IEnumerator waitforAnimation2(float duration)
    {
        yield return new WaitForSeconds(duration);
        this.step2();
    }

    private IEnumerator waitforAnimation3(float duration)
    {
        yield return new WaitForSeconds(duration);
        this.step6();
    }

    public void TiltOilBottle()
    {
        // The drag is removed so the bottle cannot be dragged while it tilts. The 1.5 s delay
        // gives the bottle's snap time to settle.
        Destroy(this.oil.GetComponent<s2_drag3>());
        iTween.RotateTo(this.oil, iTween.Hash("Z", -98.109f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1.5f, "oncomplete", "PourOilEffect", "oncompletetarget", base.gameObject));
    }

    public void PourOilEffect()
    {
        // The first pass fills "ooo" and the second fills "oooo", so each pan shows its own oil
        // layer.
        if (this.oilPass == 0)
        {
            GameObject.Find("drop").GetComponent<AudioSource>().Play();
            GameObject.Find("vv").GetComponent<ParticleSystem>().Play();
            GameObject.Find("ooo").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            iTween.ScaleTo(GameObject.Find("ooo"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "StopPourEffect", "oncompletetarget", base.gameObject));
        }
        else
        {
            GameObject.Find("vv").GetComponent<ParticleSystem>().Play();
            GameObject.Find("drop").GetComponent<AudioSource>().Play();
            GameObject.Find("oooo").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            iTween.ScaleTo(GameObject.Find("oooo"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "StopPourEffect", "oncompletetarget", base.gameObject));
        }
    }

    public void StopPourEffect()
    {
        GameObject.Find("vv").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("drop").GetComponent<AudioSource>().Stop();
        // Tilts the bottle back upright after a 1.5 s pause. ReturnOil then moves it off screen.
        iTween.RotateTo(this.oil, iTween.Hash("Z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1.5f, "oncomplete", "ReturnOil", "oncompletetarget", base.gameObject));
    }

    public void ReturnOil()
    {
        if (this.oilPass == 0)
        {
            // Both branches move the bottle to the same place and differ only in the callback:
            // step00 brings the eggs, step44 the patty.
            iTween.MoveTo(this.oil, iTween.Hash("x", -6.52f, "y", -1.21f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step00", "oncompletetarget", base.gameObject));
        }
        else
        {
            iTween.MoveTo(this.oil, iTween.Hash("x", -6.52f, "y", -1.21f, "time", 1.5f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "step44", "oncompletetarget", base.gameObject));
        }
    }

    public void gonext()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        // Loads the plating scene by build index 3, so the build scene order must stay fixed.
        Application.LoadLevel(3);
    }
}
