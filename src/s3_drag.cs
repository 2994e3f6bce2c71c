using System;
using UnityEngine;

/// <summary>
/// OnMouse events need a collider on the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s3_drag : MonoBehaviour
{
    private Vector3 offset;
    public GameObject Target;
    public Vector3 Pos;
    private Vector3 screenPoint;
    public int sort;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;

    /// <summary>
    /// Places the item when its center is within 0.4 world units of the target on both axes. For
    /// example, a target at (1, 1) accepts x and y in (0.6, 1.4).
    /// </summary>
    private void place_sprites(string first_object, string second_object)
    {
        if (GameObject.Find(first_object).transform.position.x > (GameObject.Find(second_object).transform.position.x - 0.4f))
        {
            if (GameObject.Find(first_object).transform.position.y > (GameObject.Find(second_object).transform.position.y - 0.4f))
            {
                if (GameObject.Find(first_object).transform.position.x < (GameObject.Find(second_object).transform.position.x + 0.4f))
                {
                    if (GameObject.Find(first_object).transform.position.y < (GameObject.Find(second_object).transform.position.y + 0.4f))
                    {
                        GameObject.Find("star").transform.position = GameObject.Find(second_object).transform.position;
                        GameObject.Find("star").GetComponent<ParticleSystem>().Play();
                        // The drag is removed first so later events cannot place the item twice or
                        // call AdvanceButton again.
                        Destroy(GameObject.Find(first_object).GetComponent<s3_drag>());
                        GameObject.Find("task").GetComponent<AudioSource>().Play();
                        // Placement hides the dragged sprite and shows the target outline at full
                        // alpha.
                        GameObject.Find(first_object).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                        GameObject.Find(second_object).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
                        // Advances PlatingScene.i, which enables the next button or ends the level
                        // at 7.
                        GameObject.Find("s3").GetComponent<PlatingScene>().AdvanceButton();
                    }
                }
            }
        }
    }

    private void Start()
    {
        this.Pos = base.gameObject.transform.position;
        this.sort = base.GetComponent<tk2dSprite>().SortingOrder;
    }

    private void OnMouseDown()
    {
        iTween.Stop(base.gameObject);
        this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
        // The target outline is shown at 0.3 alpha as a hint while the item is held.
        GameObject.Find(base.gameObject.transform.name + "a").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.3f);
        if (this.ActionDownEvent != null)
        {
            this.ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + this.offset;
        base.gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        this.place_sprites(base.gameObject.transform.name, base.gameObject.transform.name + "a");
        if (this.ActionMoveEvent != null)
        {
            this.ActionMoveEvent();
        }
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        // After a miss the item keeps pulsing between its size and 1.4 x 1.2 to invite another
        // try.
        iTween.ScaleTo(base.gameObject, iTween.Hash("x", 1.4f, "y", 1.2f, "time", 0.9f, "easetype", iTween.EaseType.easeInBounce, "loopType", iTween.LoopType.pingPong));
        // Hides the hint outline again. This only runs on a miss, because a placed item's handler
        // is destroyed.
        GameObject.Find(base.gameObject.transform.name + "a").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = this.sort;
        base.gameObject.transform.position = this.Pos;
        if (this.ActionUpEvent != null)
        {
            this.ActionUpEvent();
        }
    }

    public void ClearState()
    {
    }
}
