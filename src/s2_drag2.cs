using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s2_drag2 : MonoBehaviour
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
        // Captured when the component is added, which is after the slide in step5, so a release
        // returns here.
        this.Pos = base.gameObject.transform.position;
        this.sort = base.GetComponent<tk2dSprite>().SortingOrder;
    }

    private void OnMouseDown()
    {
        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        iTween.Stop(base.gameObject);
        Destroy(base.gameObject.GetComponent<ScaleBtnEffect>());
        this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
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
        // Target rectangle is x in (1.2, 3.6061) and y in (-1.57, -0.02).
        if (base.gameObject.transform.position.x > 1.2f)
        {
            if (base.gameObject.transform.position.y > -1.57f)
            {
                if (base.gameObject.transform.position.x < 3.6061f)
                {
                    if (base.gameObject.transform.position.y < -0.02f)
                    {
                        // Removing the handler ends the drag so OnMouseUp does not reset the
                        // position.
                        Destroy(base.gameObject.GetComponent<s2_drag2>());
                        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                        base.gameObject.transform.localPosition = new Vector3(2.29f, -0.705f, 0f);
                        // play2 reparents the patty to pan2 and sets its final local position,
                        // overriding the snap above.
                        GameObject.Find("s2").GetComponent<FryingScene>().play2();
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
        // A release outside the target sends the patty back to where it started.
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
