/*
 * Forwards pointer and select events on one recycled grid entry to optional delegate fields,
 * passing itself, and carries the bound data object in oData. A click is dropped while a drag is
 * in progress, between OnBeginDrag and OnEndDrag, so releasing a drag does not also count as a
 * click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoopGridItem : UIBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IBeginDragHandler, ISelectHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{

    public MonoBehaviour[] mScripts;

    /// <summary>
    /// Data object bound by LoopGrid; auto rolls compare it by reference with the target entry.
    /// </summary>
    public object oData;

    private bool mIsDrag = false;

    /// <summary>
    /// Holds -1 until setIndex is called.
    /// </summary>
    private int miCurIndex = -1;
    public void setIndex(int iIndex)
    {
        miCurIndex = iIndex;
    }
    public int GetIndex()
    {
        return miCurIndex;
    }

    private bool mCanClick = true;
    public bool CanClick
    {
        get { return mCanClick; }
        set { mCanClick = value; }
    }

    public delegate void VoidDelegate(LoopGridItem go);

    public VoidDelegate onClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (mIsDrag) return;
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public VoidDelegate onDown;
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(this);
        }
    }

    public VoidDelegate onEnter;
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
        {
            onEnter(this);
        }
    }

    public VoidDelegate onExit;
    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
        {
            onExit(this);
        }
    }

    public VoidDelegate onUp;
    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(this);
        }
    }

    public VoidDelegate onSelect;
    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
        {
            onSelect(this);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        mIsDrag = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        mIsDrag = false;
    }

    public VoidDelegate onUpdateSelect;
    public VoidDelegate onLongClick;

    /// <summary>
    /// Drops this item's references to the mScripts components on destruction; the components
    /// themselves are not touched.
    /// </summary>
    protected override void OnDestroy()
    {
        if (mScripts != null)
        {
            for (int i = 0; i < mScripts.Length; i++)
            {
                mScripts[i] = null;
            }
            mScripts = null;
        }
    }
}
