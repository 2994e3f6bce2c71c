/*
 * Handles dragging for a piece whose drop target is the object with the same name plus "a".
 * Pressing raises the piece to sorting order 400 and shows the target faintly. Each drag frame
 * checks whether the piece is close enough to the target, and release sends the piece home and
 * restarts a pulsing scale. A match hides the piece and its "1" and "2" parts, reveals the target
 * with its "12" and "22" parts and the border, and enables "button" so the countdown can start.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s7_drag : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;
	public int sort;

	public event System.Action ActionDownEvent = null;
	public event System.Action ActionMoveEvent = null;
	public event System.Action ActionUpEvent = null;
	public GameObject TargetObject;

	private void place_sprites(string first_object, string second_object){
	// A match needs both axes strictly within 0.4 units: with the target at (1, 1), a piece at
	// (1.3, 0.8) matches and one at (1.5, 1) does not.
	if(GameObject.Find(first_object).transform.position.x>GameObject.Find(second_object).transform.position.x - 0.4f ){
		if(GameObject.Find(first_object).transform.position.y>GameObject.Find(second_object).transform.position.y - 0.4f ){
			if(GameObject.Find(first_object).transform.position.x<GameObject.Find(second_object).transform.position.x + 0.4f ){
				if(GameObject.Find(first_object).transform.position.y<GameObject.Find(second_object).transform.position.y + 0.4f ){
			// Removing this component stops this script from handling later drags of the piece.
			Destroy(GameObject.Find(first_object).GetComponent<s7_drag>());
		
			GameObject.Find("task").GetComponent<AudioSource>().Play();
				GameObject.Find(first_object).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
					GameObject.Find(first_object+"1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
					GameObject.Find(first_object+"2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				GameObject.Find(second_object).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				GameObject.Find(second_object+"12").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
					GameObject.Find(second_object+"22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("border").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("button").GetComponent<tk2dButton>().enabled = true;
			gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
	}}}}}


	// Use this for initialization
	void Start ()
	{
		Pos = this.gameObject.transform.position;
		sort = this.GetComponent<tk2dSprite>().SortingOrder;
	}

	void OnMouseDown ()
	{
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		// Stops the pulsing scale started on the previous release so it does not keep running
		// while the piece is held.
		iTween.Stop(gameObject);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
		// Alpha 0.3 shows the drop target as a faint guide while the piece is held.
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
		GameObject.Find("ii2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		Cursor.visible = true;
		GameObject.Find(gameObject.transform.name+"a").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
		gameObject.transform.position = Pos;
		// The ping-pong scale makes the piece pulse again to invite another try; OnMouseDown stops
		// it.
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.4f,"y",1.2f,"time", 0.9f,"easetype", iTween.EaseType.easeInQuad,"loopType",iTween.LoopType.pingPong));
		if (ActionUpEvent != null) ActionUpEvent();
	}

	public void Idle()
	{
	}
}
