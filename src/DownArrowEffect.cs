using UnityEngine;

/// <summary>
/// Bobs its object (the arrow above the current target) up and down without end, in local space;
/// StoryPager stops it with iTween.Stop before moving the arrow.
/// </summary>
public class DownArrowEffect : MonoBehaviour
{
	public float height = 0.2f;
	public float time = 0.5f;

	void Start ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", transform.localPosition.y + height, "time", time, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	void Update ()
	{
	}
}
