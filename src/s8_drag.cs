/*
 * Handles dragging for a stage eight item whose drop target is the object with the same name plus
 * "a". While held, the item draws on top at order 400 and the target shows at 0.3 alpha. Each drag
 * frame tests whether the item is within 0.4 units of the target on both axes. A match hides the
 * item, shows the target, removes this component and calls ShowNextButton on the "s8"
 * StageEightController, which unlocks the next button. A release without a match sends the item
 * back to its start and restarts a pulsing scale.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s8_drag : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;
	public int sort;

	public event System.Action ActionDownEvent = null;
	public event System.Action ActionMoveEvent = null;
	public event System.Action ActionUpEvent = null;
	public GameObject o;

	private void place_sprites(string first_object, string second_object){
	if(GameObject.Find(first_object).transform.position.x>GameObject.Find(second_object).transform.position.x - 0.4f ){
		if(GameObject.Find(first_object).transform.position.y>GameObject.Find(second_object).transform.position.y - 0.4f ){
			if(GameObject.Find(first_object).transform.position.x<GameObject.Find(second_object).transform.position.x + 0.4f ){
				if(GameObject.Find(first_object).transform.position.y<GameObject.Find(second_object).transform.position.y + 0.4f ){
			Destroy(GameObject.Find(first_object).GetComponent<s8_drag>());
				GameObject.Find(first_object).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				GameObject.Find(second_object).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
				// A match is the only path that advances the stage, so the next button stays
				// locked until this item lands.
				GameObject.Find("s8").GetComponent<StageEightController>().ShowNextButton();
	}}}}}


	// Use this for initialization
	void Start ()
	{
		Pos = this.gameObject.transform.position;
		sort = this.GetComponent<tk2dSprite>().SortingOrder;
	}

	void OnMouseDown ()
	{
		// Halts the pulsing scale from a previous release before the drag starts.
		iTween.Stop(gameObject);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
		GameObject.Find(gameObject.transform.name+"a").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.3f);

		if (ActionDownEvent != null) ActionDownEvent();
	}
	void OnMouseDrag ()
	{
		Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

		gameObject.transform.position = new Vector3(cursorPosition.x,
			cursorPosition.y,
			0f);

		place_sprites(gameObject.transform.name,gameObject.transform.name+"a");

		if (ActionMoveEvent != null) ActionMoveEvent();
	}
	void OnMouseUp ()
	{
		Cursor.visible = true;
		GameObject.Find(gameObject.transform.name+"a").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
		// Pos comes from Start, which runs after AttachDragToItem adds this component once the
		// item's move ends, so home is the item's spot after that move, not where it began.
		gameObject.transform.position = Pos;
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.4f,"y",1.2f,"time", 0.9f,"easetype", iTween.EaseType.easeInQuad,"loopType",iTween.LoopType.pingPong));
		if (ActionUpEvent != null) ActionUpEvent();
	}

	public void Idle()
	{
	}
}
