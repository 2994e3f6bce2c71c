using UnityEngine;

/// <summary>
/// Pulses its object's scale without end; the callers end it with iTween.Stop.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
	public float scale = 1.1f;
	public float time = 0.5f;

	void Start ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("x", transform.localScale.x * scale, "y", transform.localScale.y * scale, "time", time, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	void Update ()
	{
	}
}
