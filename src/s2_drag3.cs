using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s2_drag3 : MonoBehaviour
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
        this.Pos = base.gameObject.transform.position;
        this.sort = base.GetComponent<tk2dSprite>().SortingOrder;
    }

    private void OnMouseDown()
    {
        iTween.Stop(base.gameObject);
        Destroy(base.gameObject.GetComponent<ScaleBtnEffect>());
        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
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
        // Target rectangle is x in (0.89, 3.57) and y in (-0.58, 0.71).
        if (base.gameObject.transform.position.x > 0.89f)
        {
            if (base.gameObject.transform.position.y > -0.58f)
            {
                if (base.gameObject.transform.position.x < 3.57f)
                {
                    if (base.gameObject.transform.position.y < 0.71f)
                    {
                        // Only s2_drag2 is destroyed here. TiltOilBottle removes this s2_drag3
                        // component itself.
                        Destroy(base.gameObject.GetComponent<s2_drag2>());
                        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                        base.gameObject.transform.localPosition = new Vector3(1.45f, 0.46f, 0f);
                        // The bottle is snapped to a local position before tilting, so the pour
                        // starts from a fixed spot.
                        GameObject.Find("s2").GetComponent<FryingScene>().TiltOilBottle();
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
        GameObject.Find("i").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        base.gameObject.AddComponent<ScaleBtnEffect>();
        Cursor.visible = true;
        base.gameObject.GetComponent<tk2dSprite>().SortingOrder = this.sort;
        // A release outside the target sends the bottle back to its slid-in position.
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
