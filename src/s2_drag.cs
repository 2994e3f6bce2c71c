using System;
using UnityEngine;

/// <summary>
/// OnMouse events need a collider on the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s2_drag : MonoBehaviour
{
    public int CounterA;
    public int CounterB;
    public int CounterC;
    public int SpareIndex;
    private Vector3 offset;
    public GameObject Target;
    public Vector3 Pos;
    private Vector3 screenPoint;
    public int sort;
    public Vector3 SpareVector;

    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;

    private void Start()
    {
        // The start position is captured here, so the component must be added after the slide-in
        // ends. FryingScene adds it in step1.
        this.Pos = base.gameObject.transform.position;
        this.sort = base.GetComponent<tk2dSprite>().SortingOrder;
    }

    private void OnMouseDown()
    {
        // Stops any iTween still moving the eggs so the drag is not overridden.
        iTween.Stop(base.gameObject);
        Destroy(base.gameObject.GetComponent<ScaleBtnEffect>());
        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
        // Raised to 400 so the item draws above the scene while held, and restored on release.
        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = 400;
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
        base.gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        // Target rectangle is x in (-1.6012, 3.39) and y in (-0.255, 0.771), in world units.
        if (base.gameObject.transform.position.x > -1.6012f)
        {
            if (base.gameObject.transform.position.y > -0.255f)
            {
                if (base.gameObject.transform.position.x < 3.39f)
                {
                    if (base.gameObject.transform.position.y < 0.771f)
                    {
                        // The component is destroyed so later drag events do not fire play1 again.
                        // Its OnMouseUp never runs, so the egg stays at the snapped position.
                        Destroy(base.gameObject.GetComponent<s2_drag>());
                        // A localPosition, so the snap point is relative to the parent.
                        base.gameObject.transform.localPosition = new Vector3(2.31f, 0.17f, 0f);
                        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                        GameObject.Find("s2").GetComponent<FryingScene>().play1();
                    }
                }
            }
        }
        if (this.ActionMoveEvent != null)
        {
            this.ActionMoveEvent();
        }
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = this.sort;
        // A release outside the target sends the item back to where it started.
        base.gameObject.transform.position = this.Pos;
        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        base.gameObject.AddComponent<ScaleBtnEffect>();
        if (this.ActionUpEvent != null)
        {
            this.ActionUpEvent();
        }
    }

    public void ClearState()
    {
    }
}
