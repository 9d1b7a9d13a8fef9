/*
 * Shows an endless, wrapping list of data objects inside a ScrollRect by keeping only a window of
 * pooled LoopGridItem copies and bending them onto a drum. Init takes the content RectTransform
 * from this object's parent, sizes the window with CalculateCount and subscribes OnValueChanged;
 * AddDataList must follow to fill the window around a middle index. Each scroll event recycles
 * items off one end onto the other through NeedRefresh, UpdateView and the Check tests, then
 * Refresh3DPosition maps every item's flat spreadPos to a scaled place on the drum. Update drives
 * rolls started by PlayAutoRollToIndex, OnValueChanged snaps drag inertia onto an item, and
 * OnClickItem moves a clicked item to the centre; each path reports the new midItem through its
 * callback when one is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Civilization.Launch.Helpers;

[RequireComponent(typeof(TweenMono))]
public class LoopGrid : MonoBehaviour
{

    //拷贝Obj父物体上的ScrollRect组件
    public ScrollRect mScrollRect;
    //值传递的Item
    public LoopGridItem mItem;

    //可传入的变量
    /// <summary>可传入一个Item的大小</summary>
    public int ItemNormalSize = 60;
    /// <summary>可传入两个Item的间距</summary>
    public int TwoItemSpace = 20;
    /// <summary>可传入一个圈的直径</summary>
    public int CylinderDiameter = 400;
    /// <summary>可传入Item非中心时的最小缩放比</summary>
    public float ItemMinScale = 0.9f;

    /// <summary>
    /// RectTransform of this object's parent, which the ScrollRect moves; every item offset is
    /// spreadPos plus its anchoredPosition along the active axis.
    /// </summary>
    private RectTransform mContent;
    //记录上次移动的位置
    private float LastContentY;

    /// <summary>
    /// Circumference of the drum, PI * CylinderDiameter, set by CalculateCount; kept at 1 when the
    /// diameter is zero so Refresh3DPosition never divides by zero. One RoundLength of scrolling is
    /// one full turn.
    /// </summary>
    private float RoundLength = 1;
    /// <summary>
    /// Two-decimal approximations of pi, pi/2 and 2pi; HalfPI is the quarter turn beyond which
    /// Refresh3DPosition shrinks an item away.
    /// </summary>
    private const float PI = 3.14f;
    private const float HalfPI = 1.57f;
    private const float TwoPI = 6.28f;

    /// <summary>要显示的Item数目</summary>
    private int MaxCount;
    /// <summary>转圈范围</summary>
    private int BoundY;

    /// <summary>
    /// Unwrapped data indices of the first and last entries of mCurrentUseList; they may go
    /// negative or past the data count and are mapped back through GetListIndex. Each removal or
    /// addition in UpdateView moves one of them by one.
    /// </summary>
    private int mHeadIndex;
    private int mEndIndex;

    /// <summary>缓存的Item链表，闲置</summary>
    private List<LoopItemData> mFreeTransList = AllocHelper.CreateList<LoopItemData>(0);
    /// <summary>正在使用的item链表，自上而下保存</summary>
    private List<LoopItemData> mCurrentUseList = AllocHelper.CreateList<LoopItemData>(0);
    /// <summary>保存数据的链表</summary>
    private List<object> mDataList = AllocHelper.CreateList<object>(0);

    /// <summary>
    /// 朝向枚举
    /// </summary>
    public enum ArrangeMentType
    {
        Horizontal = 0,
        Vertical = 1,
    }
    //布局方式
    public ArrangeMentType mArrangeMent = ArrangeMentType.Vertical;
    /// <summary>
    /// Cached from mArrangeMent in Init; until Init runs the grid behaves as vertical.
    /// </summary>
    private bool bVertical = true;

    //传入刷新数据的回调
    public delegate void UpdateLoopGridCall(LoopGridItem item, bool bFirstMid);
    /// <summary>
    /// Called whenever an item is bound to data; the bool is true only for the item placed at the
    /// middle index by AddDataList, and false for every item added while scrolling.
    /// </summary>
    private UpdateLoopGridCall updateDataCall;

    //非主动停止的回调
    public delegate void StopLoopGridCall(LoopGridItem item);
    //自动滚动停止的回调
    public StopLoopGridCall AutoRollStopCall;
    //拖拽滚动停止的回调
    public StopLoopGridCall DragRollStopCall;
    /// <summary>
    /// Fired when drag inertia first reaches OnValueChanged, and again only after a snap has
    /// cleared mIsDragStart.
    /// </summary>
    public StopLoopGridCall DragRollStartCall;
    private bool mIsDragStart = false;
    //超过这个速度，停止拖拽
    public int DragMinSpeed = 400;
    //提前停下的距离
    public int DragOffsetDistance = 4;

    //本地转换数据用的一些常量
    public class LoopItemData
    {
        public LoopGridItem item;
        /// <summary>
        /// Flat position of the item along the strip, relative to the content and before the drum
        /// mapping; neighbours differ by ItemNormalSize + TwoItemSpace along the active axis.
        /// </summary>
        public Vector3 spreadPos = Vector3.zero;
    }
    /// <summary>
    /// Static scratch vectors shared by every LoopGrid; each use below resets or fully sets them
    /// before reading, so they carry no state between calls.
    /// </summary>
    private static Vector2 TmpVec2 = Vector2.zero;
    private static Vector3 TmpVec3 = Vector3.zero;
    //防止循环死循环
    private static int whileProtectCount = 0;
    /// <summary>
    /// Cap on iterations of each recycling loop in UpdateView, counted through the static
    /// whileProtectCount.
    /// </summary>
    private static int WHILEMAX = 100;

    //外部调用自己停止时
    public StopLoopGridCall ClickMoveStopCall;
    //外部调用自己开始时
    public StopLoopGridCall ClickMoveStarCall;
    /// <summary>
    /// Keeps ClickMoveStarCall to one call per move until ChangeFinishCall clears it.
    /// </summary>
    private bool mIsMoveStart = false;

    /// <summary>
    /// Set by OnValueChanged; Update copies it into bLastUpdateMoveState and clears it every frame,
    /// so bLastUpdateMoveState tells whether a scroll event came since the previous Update.
    /// </summary>
    private bool bCallValueChanged = false;
    private bool bLastUpdateMoveState = false;
    /// <summary>
    /// Item treated as centred; set by AddDataList, drag snaps, auto rolls and click moves, and
    /// passed to the start and stop callbacks.
    /// </summary>
    private LoopGridItem midItem;
    public bool bOpenClickMoveToMid = false;
    private TweenMono mTpCtrl;
    /// <summary>
    /// Clicked item waiting to become midItem when the click move reports completion.
    /// </summary>
    private LoopGridItem tmpMid;

    /// <summary>
    /// Looks up the TweenMono on this object on first use, adds one if none exists, and caches it.
    /// </summary>
    private TweenMono TpCtrl
    {
        get
        {
            if(mTpCtrl == null)
            {
                mTpCtrl = transform.GetComponent<TweenMono>();
                if(mTpCtrl == null)
                {
                    mTpCtrl = gameObject.AddComponent<TweenMono>();
                }
                return mTpCtrl;
            }else{
                return mTpCtrl;
            }
            
        }
    }

    /// <summary>
    /// A null callback is ignored and leaves any earlier binding in place.
    /// </summary>
    public void BindUpdateCall(UpdateLoopGridCall call)
    {
        if(call != null)
        {
            updateDataCall = call;
        }
    }


    /// <summary>
    /// Reuses the most recently pooled entry, reactivating it, or instantiates a copy of the
    /// template under the template's parent; returns null if the copy has no LoopGridItem. Callers
    /// reparent the result to this transform and bind its data.
    /// </summary>
    private LoopItemData CloneALoopItem()
    {
        if(mFreeTransList.Count > 0)
        {
            LoopItemData tmpData = mFreeTransList[mFreeTransList.Count - 1];
            mFreeTransList.RemoveAt(mFreeTransList.Count - 1);
            if(tmpData != null && tmpData.item != null)
            {
                tmpData.item.gameObject.SetActive(true);
            }
            return tmpData;
        }
        else
        {
            GameObject go = GameObject.Instantiate(mItem.gameObject, mItem.transform.parent) as GameObject;
            if (go != null)
            {
                LoopGridItem item =go.GetComponent<LoopGridItem>();
                    if (item == null) return null;
                LoopItemData tmpData = new LoopItemData();
                go.SetActive(true);
                tmpData.item = item;
                return tmpData;
            }
        }
        return null;
    }

    /// <summary>
    /// Hides the item and keeps its entry for CloneALoopItem; the GameObject is not destroyed.
    /// </summary>
    private void PopALoopItem(LoopItemData loop)
    {
        if(loop != null)
        {
            if(loop.item != null)
            {
                loop.item.gameObject.SetActive(false);
            }
            mFreeTransList.Add(loop);
        }
    }


    void Start () {
        
    }
    /// <summary>
    /// 物品布局开始时调用
    /// </summary>
    public void Init()
    {
        // Must run before AddDataList: it fixes the axis, the drum size and the content reference
        // that the other methods read.
        bVertical = (mArrangeMent == ArrangeMentType.Vertical);
        bCallValueChanged = false;
        bLastUpdateMoveState = false;

        //检测参数是否有缺少
        if (mItem == null || mScrollRect == null) return;
        // Without the template, the ScrollRect or a parent RectTransform, Init stops before
        // subscribing and mContent stays unset.
        if (transform.parent == null) return;
        mContent = transform.parent.GetComponent<RectTransform>();
        if (mContent == null) return;


        //设置个数
        CalculateCount();

        //设置模板
        mItem.gameObject.SetActive(false);
        //归位
        mContent.anchoredPosition = Vector2.zero;
        // The content starts at zero, so LastContentY must match for NeedRefresh's distance test.
        LastContentY = 0;


        //bind绑定后续
        mScrollRect.onValueChanged.AddListener(OnValueChanged);

        // Same lookup as TpCtrl, done here so the tween component exists before the first click.
        if (mTpCtrl == null)
        {
            mTpCtrl = transform.GetComponent<TweenMono>();
            if (mTpCtrl == null)
            {
                mTpCtrl = gameObject.AddComponent<TweenMono>();
            }
        }
    }
    /// <summary>
    /// 拖拽时会调用
    /// </summary>
    /// <param name="v"></param>
    private void OnValueChanged(Vector2 v)
    {
        bCallValueChanged = true;
        // True when the content is below (vertical) or right of (horizontal) the threshold
        // position last stored by NeedRefresh, which lags the real position by up to
        // mCheckMoveDistance; NeedRefresh below may move that position, so the direction is read
        // first.
        bool bMovingDir = bVertical ? mContent.anchoredPosition.y < LastContentY : mContent.anchoredPosition.x > LastContentY;

        // Recycling runs before Refresh3DPosition so the final set of items is placed; 1 asks
        // UpdateView to add at the head, -1 at the end.
        int res = NeedRefresh();
        if(res != 0)
        {
            UpdateView(res == 1 ? true : false);
        }
        

        Refresh3DPosition();
        

        // During an auto roll Update owns the motion, so the drag snap below is skipped.
        if (!bInRolling)
        {
            Vector2 tmpVelocity = mScrollRect.velocity;
            //如果拖拽的Rect速度很快，则强制归位靠近Item中心，
            if (tmpVelocity == Vector2.zero) return;
            if (!mIsDragStart)
            {
                if (DragRollStartCall != null)
                {
                    DragRollStartCall(midItem);
                }
                mIsDragStart = true;
            }
            if (bVertical)
            {
                // Once inertia falls under DragMinSpeed it is held at exactly that speed in the
                // current direction, and the grid stops as soon as some item comes within
                // DragOffsetDistance of the centre. Example: an item at spreadPos.y -160 with
                // content at 157 is 3 away, under 4, so it becomes midItem and velocity is zeroed.
                if (Mathf.Abs(tmpVelocity.y) < DragMinSpeed)
                {
                    TmpVec2 = Vector2.zero;
                    TmpVec2.y = DragMinSpeed;
                    mScrollRect.velocity = bMovingDir ? -TmpVec2 : TmpVec2;
                    float minDis = 99999;
                    LoopGridItem closeOne = null;
                    // Finds the item whose offset from the centre is smallest; minDis keeps its
                    // sign but is compared by absolute value.
                    for (int i = 0; i < mCurrentUseList.Count; ++i)
                    {
                        float tmpDis = mCurrentUseList[i].spreadPos.y + mContent.anchoredPosition.y;
                        if (Mathf.Abs(minDis) > Mathf.Abs(tmpDis))
                        {
                            minDis = tmpDis;
                            closeOne = mCurrentUseList[i].item;
                        }
                    }
                    if (Mathf.Abs(minDis) < DragOffsetDistance)
                    {
                        midItem = closeOne;
                        mScrollRect.velocity = Vector2.zero;
                        if (DragRollStopCall != null)
                        {
                            DragRollStopCall(midItem);
                        }
                        mIsDragStart = false;
                    }
                }
            }
            else//水平
            {
                // Same snap along x; moving right keeps a positive velocity.
                if (Mathf.Abs(tmpVelocity.x) < DragMinSpeed)
                {
                    TmpVec2 = Vector2.zero;
                    TmpVec2.x = DragMinSpeed;
                    mScrollRect.velocity = bMovingDir ? TmpVec2 : -TmpVec2;
                    float minDis = 99999;
                    LoopGridItem closeOne = null;
                    for (int i = 0; i < mCurrentUseList.Count; ++i)
                    {
                        float tmpDis = mCurrentUseList[i].spreadPos.x + mContent.anchoredPosition.x;
                        if (Mathf.Abs(minDis) > Mathf.Abs(tmpDis))
                        {
                            minDis = tmpDis;
                            closeOne = mCurrentUseList[i].item;
                        }
                    }
                    if (Mathf.Abs(minDis) < DragOffsetDistance)
                    {
                        midItem = closeOne;
                        mScrollRect.velocity = Vector2.zero;
                        if (DragRollStopCall != null)
                        {
                            DragRollStopCall(midItem);
                        }
                        mIsDragStart = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bends the flat strip onto a drum: an item's offset from the centre becomes an angle where
    /// one RoundLength is a full turn, and items past a quarter turn are shrunk to 0.001 rather
    /// than deactivated. Example with diameter 400 (RoundLength 1256) and ItemMinScale 0.9: offset
    /// 80 gives angle 0.4, cross-axis scale 0.9745, along-axis scale 0.9745 * cos 0.4, about 0.898,
    /// and the item is drawn 200 * sin 0.4, about 78, from the centre.
    /// </summary>
    private void Refresh3DPosition()
    {
        //将所有的Item进行角度变换和缩放
        for (int i = 0; i < mCurrentUseList.Count; ++i)
        {
            GameObject go = mCurrentUseList[i].item.gameObject;
            if (go == null) continue;
            float nowPos = bVertical ? mCurrentUseList[i].spreadPos.y + mContent.anchoredPosition.y : mCurrentUseList[i].spreadPos.x + mContent.anchoredPosition.x;
            float thetaPos = nowPos / RoundLength * TwoPI;
            float absPos = Mathf.Abs(thetaPos);
            if (absPos > HalfPI)
            {
                go.transform.localScale = Vector3.one * 0.001f;
            }
            else
            {
                go.gameObject.SetActive(true);
                if (bVertical)
                {
                    // Cross-axis scale falls linearly from 1 at the centre to ItemMinScale at a
                    // quarter turn; the along-axis scale is further multiplied by the cosine to
                    // foreshorten the face.
                    TmpVec3.x = (HalfPI - absPos) / HalfPI * (1 - ItemMinScale) + ItemMinScale;
                    TmpVec3.y = Mathf.Cos(absPos) * TmpVec3.x;
                }
                else
                {
                    TmpVec3.y = (HalfPI - absPos) / HalfPI * (1 - ItemMinScale) + ItemMinScale;
                    TmpVec3.x = Mathf.Cos(absPos) * TmpVec3.y;
                }
                TmpVec3.z = 1;
                go.transform.localScale = TmpVec3;
                TmpVec3 = mCurrentUseList[i].spreadPos;
                if (bVertical)
                {
                    // Subtracting the content offset cancels the content's own movement, so the
                    // item lands radius * sin(angle) from the centre; CylinderDiameter / 2 is
                    // integer division.
                    TmpVec3.y = CylinderDiameter / 2 * Mathf.Sin(thetaPos) - mContent.anchoredPosition.y;
                }
                else
                {
                    TmpVec3.x = CylinderDiameter / 2 * Mathf.Sin(thetaPos) - mContent.anchoredPosition.x;
                }
                go.transform.localPosition = TmpVec3;
            }

        }
    }

    /// <summary>
    /// Returns non-zero, and advances LastContentY, only when the content has moved more than
    /// mCheckMoveDistance since the last step; smaller moves accumulate. Vertical content moving up
    /// makes items leave the top, so -1 asks for additions at the end; horizontal content moving
    /// right makes items leave the right, so 1 asks for additions at the head.
    /// </summary>
    private int NeedRefresh()
    {
        if(mContent == null)
        {
            return 0;
        }
        float nowPosV = bVertical ? mContent.anchoredPosition.y : mContent.anchoredPosition.x;
        float dist = nowPosV - LastContentY;
        if (dist > mCheckMoveDistance)
        {
            LastContentY = nowPosV;
            return bVertical ? -1 : 1;
        }
        else if (dist < -mCheckMoveDistance)
        {
            LastContentY = nowPosV;
            return bVertical ? 1 : -1;
        }
        return 0;
    }

    /// <summary>
    /// 计算所需个数
    /// 比如显示20的列表，转360度，就需要显示5个，为了防止临界值，加6个，MAX=11
    /// </summary>
    /// <returns></returns>
    private void CalculateCount()
    {
        // Example with diameter 400 and step 80: RoundLength 1256, 1256 / 80 / 2 = 7.85 floors to
        // 7, already odd, MaxCount 9, BoundY 4 * 80 - 4 = 316. Making the count odd and adding two
        // keeps the window symmetric about its middle index.
        RoundLength = PI * CylinderDiameter;
        if(RoundLength < 0.00001f && RoundLength >-0.00001f)
        {
            RoundLength = 1;
        }
        // A zero step would divide by zero; MaxCount becomes 0 and BoundY keeps its previous
        // value.
        if(ItemNormalSize+TwoItemSpace==0)
        {
            MaxCount = 0;
            return;
        }
        int count = Mathf.FloorToInt(RoundLength / (ItemNormalSize + TwoItemSpace) / 2f);
        if ((count & 1) == 0) count++;
        MaxCount = count + 2;
        BoundY = MaxCount / 2 *(ItemNormalSize + TwoItemSpace) - 4;
    }

    /// <summary>重新设置位置</summary>
    private void Reset()
    {
        // Stops inertia and any auto roll and returns the content to zero so a new data list
        // starts from a clean centre.
        if (mScrollRect != null) mScrollRect.velocity = Vector2.zero;
        bInRolling = false;
        bCallValueChanged = false;
        bLastUpdateMoveState = false;
        if (mContent != null) mContent.anchoredPosition = Vector2.zero;
        LastContentY = 0;
    }

    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="dataList"></param>
    /// <param name="midIndex"></param>
    public void AddDataList(List<object> dataList, int midIndex = -1)
    {
        // Null or empty lists are ignored and leave the current items in place. The list is stored
        // by reference, so ChangeGridItemData writes into the caller's list.
        if (dataList == null || dataList.Count == 0) return;
        Reset();
        // Every active item returns to the pool before the new window is built.
        for (int i = 0; i < mCurrentUseList.Count; ++i)
        {
            PopALoopItem(mCurrentUseList[i]);
        }
        mCurrentUseList.Clear();
        mDataList = dataList;

        // Without a middle index the window covers data 0..MaxCount-1 and the middle slot shows
        // (MaxCount-1)/2, e.g. 4 for MaxCount 9. With midIndex 2 and MaxCount 9 the window runs
        // -2..6, the negative slots wrapping to the end of the data.
        if (midIndex <= -1)
        {
            mHeadIndex = 0;
            mEndIndex = MaxCount - 1;
            midIndex = (MaxCount - 1 ) /2;
        }
        else
        {
            mHeadIndex = midIndex - (MaxCount-1) / 2; 
            mEndIndex = midIndex + (MaxCount - 1) / 2;
        }

        for (int i = mHeadIndex; i <= mEndIndex; ++i)
        {
            LoopItemData tmpLI = CloneALoopItem();
            // A failed clone leaves a gap in the window but the loop continues.
            if (tmpLI == null) continue;
            tmpLI.item.oData = mDataList[GetListIndex(i)];
            tmpLI.item.transform.SetParent(transform);
            tmpLI.item.onClick = OnClickItem;
            if (updateDataCall != null)
            {
                updateDataCall(tmpLI.item, (midIndex - i) == 0);
            }
            if (midIndex == i) midItem = tmpLI.item;
            TmpVec3 = Vector3.zero;
            if (bVertical)
            {
                // Items before the middle sit above it (vertical) or to its left (horizontal), one
                // step per index; with step 80 and middle 4, index 0 starts at y 320.
                TmpVec3.y = (midIndex - i) * (ItemNormalSize + TwoItemSpace);
            }
            else
            {
                TmpVec3.x = -(midIndex - i) * (ItemNormalSize + TwoItemSpace);
            }
            tmpLI.spreadPos = TmpVec3;
            mCurrentUseList.Add(tmpLI);
        }
        
        Refresh3DPosition();
    }
    
    /// <summary>
    /// Moves the content by the difference of the centre's and the clicked item's spreadPos:
    /// clicked at y 160 with the centre at 0 gives a target 160 below the current content position,
    /// bringing the clicked item to the centre.
    /// </summary>
    void OnClickItem (LoopGridItem item)
    {
        if (!bOpenClickMoveToMid) return;
        if (item == null || midItem == null || item == midItem) return;

        Vector3 vTargetPos = Vector3.zero;
        Vector3 vMidPos = Vector3.zero;
        for (int i = 0; i < mCurrentUseList.Count; ++i)
        {
            LoopGridItem tmp = mCurrentUseList[i].item;
            if (tmp == item)
            {
                vTargetPos = mCurrentUseList[i].spreadPos;
            }
            else if (tmp == midItem)
            {
                vMidPos = mCurrentUseList[i].spreadPos;
            }
        }
        tmpMid = item;
        Vector3 dire = (vMidPos - vTargetPos);
        Vector3 target = this.mContent.localPosition + dire;
        // Hands the content, the 0.14 value and the target to TpCtrl.BeginTweenPosition; the start
        // callback and finish hook are wired only when it returns a tween object.
        SimpleTweenPos tmpPos = TpCtrl.BeginTweenPosition(mContent.gameObject, 0.14f, target, 0);
        if (tmpPos != null)
        {
            if (!mIsMoveStart)
            {
                if (ClickMoveStarCall != null)
                {
                    ClickMoveStarCall(midItem);
                }
                mIsMoveStart = true;
            }
            tmpPos.ChangeFinishCall = ChangeFinishCall;
        }
            
    }

    /// <summary>
    /// Makes the clicked item the new centre and fires ClickMoveStopCall; tmpMid itself is left
    /// set.
    /// </summary>
    void ChangeFinishCall ()
    {
        if(tmpMid != null)
        {
            midItem = tmpMid;
            
            if(ClickMoveStopCall != null)
            {
                ClickMoveStopCall(midItem);
            }
            mIsMoveStart = false;
        }
    }

    /// <summary>
    /// 输出环绕的的下标在List<object>的下标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int GetListIndex(int index)
    {
        // Wraps any integer into 0..Count-1, negatives included: with 5 items, 7 gives 2, -1 gives
        // 4 and -6 gives 4. mDataList must not be empty.
        if(index >= 0)
        {
            return index % mDataList.Count;
        }else{
            return (mDataList.Count-1) - (-index - 1) % mDataList.Count;
        }
    }

    /// <summary>
    /// 根据拖到方向进行调用
    /// </summary>
    /// <param name="bToDown"></param>
    private void UpdateView(bool bToDown = true)
    {
        // Scrolling toward lower indices: surplus items leave the end first, then items are
        // prepended while the head is still inside BoundY; the other branch mirrors this at the
        // opposite ends. Removing first lets the additions reuse the freed items from the pool.
        if(bToDown)
        {
            whileProtectCount = 0;
            while(CheckEndDelete())
            {
                whileProtectCount++;
                if (whileProtectCount > WHILEMAX) break;
                PopALoopItem(mCurrentUseList[mCurrentUseList.Count - 1]);
                mCurrentUseList.RemoveAt(mCurrentUseList.Count - 1);
                mEndIndex--;
            }
            whileProtectCount = 0;
            while (CheckHeadAdd())
            {
                whileProtectCount++;
                if (whileProtectCount > WHILEMAX) break;
                LoopItemData tmpLI = CloneALoopItem();
                if (tmpLI == null) break;
                // The new head shows the data just before mHeadIndex, wrapped, and sits one step
                // beyond the current head.
                tmpLI.item.oData = mDataList[GetListIndex(mHeadIndex - 1)];
                tmpLI.item.transform.SetParent(transform);
                tmpLI.item.onClick = OnClickItem;

                tmpLI.spreadPos = mCurrentUseList[0].spreadPos;
                if (bVertical)
                {
                    tmpLI.spreadPos.y += ItemNormalSize + TwoItemSpace;
                }
                else
                {
                    tmpLI.spreadPos.x -= ItemNormalSize + TwoItemSpace;
                }
                if (updateDataCall != null)
                {
                    updateDataCall(tmpLI.item, false);
                }
                // Prepends by building a fresh list holding the new item followed by the old
                // entries, keeping top-to-bottom order.
                var tmpList1 = mCurrentUseList;
                mCurrentUseList = AllocHelper.CreateList<LoopItemData>(0);
                mCurrentUseList.Add(tmpLI);
                // During the braking phase of an auto roll each newly added item is checked as a
                // stop target.
                CheckIsTarget(tmpLI);
                mCurrentUseList.AddRange(tmpList1);
                mHeadIndex--;
            }
        }else{
            whileProtectCount = 0;
            while (CheckHeadDelete())
            {
                whileProtectCount++;
                if (whileProtectCount > WHILEMAX) break;
                PopALoopItem(mCurrentUseList[0]);
                mCurrentUseList.RemoveAt(0);
                mHeadIndex++;
            }
            whileProtectCount = 0;
            while (CheckEndAdd())
            {
                whileProtectCount++;
                if (whileProtectCount > WHILEMAX) break;
                LoopItemData tmpLI = CloneALoopItem();
                if (tmpLI == null) break;
                // The new tail shows the data just after mEndIndex, wrapped, and sits one step
                // past the current tail.
                tmpLI.item.oData = mDataList[GetListIndex(mEndIndex + 1)];
                tmpLI.item.transform.SetParent(transform);
                tmpLI.item.onClick = OnClickItem;

                tmpLI.spreadPos = mCurrentUseList[mCurrentUseList.Count - 1].spreadPos;
                if (bVertical)
                {
                    tmpLI.spreadPos.y-= ItemNormalSize + TwoItemSpace;
                }else{
                    tmpLI.spreadPos.x += ItemNormalSize + TwoItemSpace;
                }
                if (updateDataCall != null)
                {
                    updateDataCall(tmpLI.item, false);
                }
                mCurrentUseList.Add(tmpLI);
                CheckIsTarget(tmpLI);
                mEndIndex++;
            }
        }
    }

    /// <summary>
    /// 从上到下
    /// -y+ LastContentY>-BoundY时，生成下一个：下边append
    /// </summary>
    /// <returns></returns>
    private bool CheckEndAdd()
    {
        // True while the last item, offset by LastContentY, is still inside BoundY on the tail
        // side. Example vertical with BoundY 316: a last item at -280 is above -316, so one is
        // appended at -360, which ends the loop.
        int nCount = mCurrentUseList.Count;
        if (nCount > 0)
        {
            if (bVertical)
            {
                if (mCurrentUseList[nCount - 1].spreadPos.y + LastContentY > -BoundY)
                {
                    return true;
                }
            }
            else
            {
                if (mCurrentUseList[nCount - 1].spreadPos.x + LastContentY < BoundY)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 从上到下
    /// -y+ LastContentY<-BoundY时，删除第二个，第一个删除在append
    /// 防止过滚动，至少存在2个
    /// </summary>
    /// <returns></returns>
    private bool CheckEndDelete()
    {
        // Tests the second-to-last item, so the last goes only when its neighbour is also past
        // BoundY; removal stops with one item past the bound and never takes the final remaining
        // item.
        int nCount = mCurrentUseList.Count;
        if (nCount > 1)
        {
            if (bVertical)
            {
                if (mCurrentUseList[nCount - 2].spreadPos.y + LastContentY < -BoundY)
                {
                    return true;
                }
            }
            else
            {
                if (mCurrentUseList[nCount - 2].spreadPos.x + LastContentY > BoundY)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 从上到下
    /// 第一个adjoin小于BoundY
    /// </summary>
    /// <returns></returns>
    private bool CheckHeadAdd()
    {
        // True while the first item, offset by LastContentY, is still inside BoundY on the head
        // side.
        int nCount = mCurrentUseList.Count;
        if (nCount > 0)
        {
            if (bVertical)
            {
                if (mCurrentUseList[0].spreadPos.y + LastContentY < BoundY)
                {
                    return true;
                }
            }
            else
            {
                if (mCurrentUseList[0].spreadPos.x + LastContentY > -BoundY)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 从上到下
    /// 第2个adjoin大于BoundY
    /// </summary>
    /// <returns></returns>
    private bool CheckHeadDelete()
    {
        // Mirror of CheckEndDelete at the head: index 1 is tested so the first item goes only when
        // its neighbour has also left the bound.
        int nCount = mCurrentUseList.Count;
        if (nCount > 1)
        {
            if (bVertical)
            {
                if (mCurrentUseList[1].spreadPos.y + LastContentY > BoundY)
                {
                    return true;
                }
            }
            else
            {
                if (mCurrentUseList[1].spreadPos.x + LastContentY < -BoundY)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>清空缓存数据</summary>
    public void ClearData()
    {
        // Destroys every pooled and active item GameObject, unlike PopALoopItem which only hides
        // them, then returns the content to zero; the data list and callbacks are kept.
        for (int i = 0; i < mFreeTransList.Count; ++i)
        {
            if (mFreeTransList[i] != null)
            {
                GameObject.Destroy(mFreeTransList[i].item.gameObject);
            }
        }
        mFreeTransList.Clear();
        for (int i = 0; i < mCurrentUseList.Count; ++i)
        {
            if (mCurrentUseList[i] != null)
            {
                GameObject.Destroy(mCurrentUseList[i].item.gameObject);
            }
        }
        mCurrentUseList.Clear();

        bCallValueChanged = false;
        bLastUpdateMoveState = false;
        if (mContent != null)
        {
            mContent.anchoredPosition = Vector2.zero;
        }
        LastContentY = 0;
    }

    /// <summary>
    /// Also unsubscribes from the ScrollRect and drops the update and stop callbacks; Init must run
    /// again before reuse because mContent is cleared.
    /// </summary>
    public void DestroyLoopGrid()
    {
        ClearData();
        if (mScrollRect != null)
        {
            mScrollRect.onValueChanged.RemoveListener(OnValueChanged);
        }
        updateDataCall = null;
        AutoRollStopCall = null;
        DragRollStopCall = null;
        ClickMoveStopCall = null;
        mContent = null;
    }

    public List<LoopItemData> GetFreeTransList
    {
        get { return mFreeTransList; }
    }
    public List<LoopItemData> GetCurrentTransList
    {
        get { return mCurrentUseList; }
    }

    /// <summary>
    /// Replaces one data entry; an index out of range writes the last entry instead. Items on
    /// screen keep their current oData until UpdateView rebinds a recycled item.
    /// </summary>
    public void ChangeGridItemData(int index,object data)
    {
        if(mDataList!=null)
        {
            if(index>=0 && index < mDataList.Count)
            {
                mDataList[index] = data;
            }else{
                if(mDataList.Count>0)
                {
                    mDataList[mDataList.Count-1] = data;
                }
            }
        }
    }

    /// <summary>
    /// Set by PlayAutoRollToIndex and cleared in Update when the target reaches the centre.
    /// </summary>
    private bool bInRolling = false;
    private int TargetIndex;
    private float DelayCount = 0;

    /// <summary>
    /// Phase flags: neither is set while the initial delay runs at full speed, bReduceSpeed1 while
    /// slowing toward MinSpeed, bReduceSpeed2 while braking onto FindTarget.
    /// </summary>
    private bool bReduceSpeed1 = false;
    private bool bReduceSpeed2 = false;
    private float ReduceDelay = 1;
    /// <summary>
    /// Overwritten during a roll as the current speed in units per second.
    /// </summary>
    private float MaxSpeed = 2000;
    private float ReduceSpeed1 = 800;
    private float MinSpeed = 800;
    private float ReduceSpeed2 = 1;

    /// <summary>
    /// Item chosen to stop on; once set it stays until the roll ends.
    /// </summary>
    LoopItemData FindTarget = null;

    
    /// <summary>
    /// Content travel, in units, between recycling steps in NeedRefresh.
    /// </summary>
    public int mCheckMoveDistance = 20;
    /// <summary>
    /// 外部调用自动滚动至某个位置
    /// </summary>
    /// <param name="index"></param>
    /// <param name="reduceDelay"></param>
    /// <param name="maxSpeed"></param>
    /// <param name="minSpeed"></param>
    /// <param name="reduceSpeed"></param>
    public void PlayAutoRollToIndex(int index,float reduceDelay = 1, float maxSpeed = 2000, float minSpeed = 800,float reduceSpeed = 800)
    {
        // Ignored while a roll is running or when index is outside the data list.
        if(bInRolling || index < 0 || index > mDataList.Count-1)
        {
            return;
        }
        TargetIndex = index;
        ReduceDelay = reduceDelay;
        MaxSpeed = maxSpeed;
        MinSpeed = minSpeed;
        ReduceSpeed1 = reduceSpeed;
        DelayCount = 0;
        bReduceSpeed1 = false;
        bReduceSpeed2 = false;
        FindTarget = null;
        bInRolling = true;
    }

    /// <summary>
    /// Only in the braking phase and before a target is found: an item whose oData is the same
    /// object as mDataList[TargetIndex] becomes the target if its offset is more than the drum
    /// radius ahead. The braking rate v*v/(2d) brings speed v to zero over distance d: speed 800
    /// and offset 320 give nowPos 640 and ReduceSpeed2 1000 per second, stopping after 0.8 s.
    /// </summary>
    private void CheckIsTarget(LoopItemData data)
    {
        if(bInRolling && !bReduceSpeed1 && bReduceSpeed2 && FindTarget == null )
        {
            if (data == null || data.item == null) return;
            if (data.item.oData == mDataList[TargetIndex])
            {
                //判断这个物体是否可以作为中心的物体并停下来
                float nowPos = bVertical ? (data.spreadPos.y + mContent.anchoredPosition.y) * 2 :  (data.spreadPos.x + mContent.anchoredPosition.x)*2;
                if(nowPos > CylinderDiameter)//发现比直径更远的
                {
                    FindTarget = data;
                    ReduceSpeed2 = MaxSpeed * MaxSpeed / (nowPos);
                }
            }
        }
    }

    /// <summary>
    /// While rolling the content moves toward negative along the axis at MaxSpeed per second:
    /// constant for ReduceDelay seconds, then slowing by ReduceSpeed1 per second down to MinSpeed,
    /// then braking once a target is found.
    /// </summary>
    void Update()
    {
        if(bInRolling)
        {
            if(!bReduceSpeed1 && !bReduceSpeed2)
            {
                //计数到时间，则阶段1
                DelayCount += Time.deltaTime;
                if(DelayCount > ReduceDelay)
                {
                    bReduceSpeed1 = true;
                }
            }

            if(bReduceSpeed1)
            {
                MaxSpeed -= ReduceSpeed1 * Time.deltaTime;
                if (MaxSpeed <= MinSpeed)
                {
                    bReduceSpeed1 = false;
                    bReduceSpeed2 = true;
                    // If none of the current items qualifies, items added later by UpdateView are
                    // checked through CheckIsTarget.
                    for (int i = 0; i < mCurrentUseList.Count;++i )
                    {
                        CheckIsTarget(mCurrentUseList[i]);
                        if (FindTarget != null)
                        {
                            break;
                        }
                    }
                }
            }
            TmpVec3 = Vector3.zero;
            if(bVertical)
            {
                TmpVec3.y = -MaxSpeed * Time.deltaTime;
            }else{
                TmpVec3.x = -MaxSpeed * Time.deltaTime;
            }

            if (mContent != null)
            {
                mContent.transform.localPosition += TmpVec3;
            }

            if(FindTarget != null)
            {
                //如果这个物体的绝对坐标已经小于0，则无条件停止
                float posX = bVertical ? FindTarget.spreadPos.y + mContent.anchoredPosition.y : FindTarget.spreadPos.x + mContent.anchoredPosition.x;
                // The target has passed the centre: the content is moved back by the overshoot so
                // the target sits at zero offset, the roll ends and positions are rebased.
                if(posX < 0)
                {
                    TmpVec3 = Vector3.zero;
                    if (bVertical)
                    {
                        TmpVec3.y = -posX;
                    }
                    else
                    {
                        TmpVec3.x = -posX;
                    }
                    mContent.transform.localPosition += TmpVec3;
                    bInRolling = false;
                    bReduceSpeed1 = false;
                    bReduceSpeed2 = false;
                    SimplifyPosition();
                    midItem = FindTarget.item;
                    if (AutoRollStopCall != null)
                    {
                        AutoRollStopCall(midItem);
                    }
                    FindTarget = null;
                }
                else
                {
                    MaxSpeed -= ReduceSpeed2 * Time.deltaTime;
                }
            }
        }
        bLastUpdateMoveState = bCallValueChanged;
        bCallValueChanged = false;
    }

    /// <summary>
    /// Moves the content offset into the items: the content returns to zero while each item's
    /// localPosition and spreadPos shift by the same amount, so nothing moves on screen and
    /// LastContentY can restart at zero.
    /// </summary>
    private void SimplifyPosition()
    {
        TmpVec3 = mContent.transform.localPosition;
        LastContentY = 0;
        mContent.transform.localPosition = Vector3.zero;
        for (int i = 0 ; i < mCurrentUseList.Count; ++i)
        {
            mCurrentUseList[i].item.transform.localPosition += TmpVec3;
            mCurrentUseList[i].spreadPos += TmpVec3;
        }
    }
}
