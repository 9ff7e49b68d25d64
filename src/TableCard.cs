/*
 * Manages a horizontal strip of card slots inside an NGUI scroll view, with the slots kept in
 * mChildren and spaced itemSize apart along x. Add appends a card at the next slot; the Remove
 * methods park the removed slot at one end and slide its neighbours one slot over through the
 * _Extend coroutine, which then calls WrapContent; SpaceNextItem opens a gap for a new card by
 * reusing the slot farthest from the panel centre. A slot counts as empty when
 * Utils.HasChildVisibale finds no visible child. Panel corners are converted into this transform's
 * space so they compare with child local positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using RenriTec;
using System.Linq;

public class TableCard : EndlessContent
{
    public TableCard()
    {

    }

    /// <summary>
    /// Walks the transform's direct children rather than mChildren, yielding only those that carry
    /// T.
    /// </summary>
    public IEnumerable<T> GetListCard<T>() where T : Component
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<T>() != null)
                yield return transform.GetChild(i).GetComponent<T>();
        }

    }

    public UIScrollView ScrollView
    {
        get
        {
            // The strip must sit directly under the UIScrollView's object; otherwise this is null
            // and the scrolling calls below throw.
            return transform.parent.GetComponent<UIScrollView>();
        }
    }

    public Transform this[int index]
    {
        get
        {
            // Indexes mChildren in list order, which SpaceNextItem may rearrange, not in the
            // transform's child order.
            return mChildren[index];
        }
    }

    public int ChildCount
    {
        get
        {
            return mChildren.Count;
        }
    }

    // Đưa card vào container
    public void Add<T>(T obj) where T : Component
    {
        obj.transform.parent = this.transform;

        obj.transform.localScale = Vector3.one;

        // The card must carry a UIDragScrollView, or this throws; linking it lets drags on the
        // card scroll the strip.
        obj.GetComponent<UIDragScrollView>().scrollView = this.ScrollView;

        mChildren.Add(obj.transform);

        // The slot follows the list count, e.g. with itemSize 150 the third card added goes to x =
        // 300.
        obj.transform.localPosition = new Vector3(this.itemSize * (mChildren.Count - 1), 0, 0);

        UnityEngine.Debug.LogError(gameObject.name + " pos " + obj.transform.localPosition + " cout " + mChildren.Count);
    }

    // Thu list lại khi 1 card bị remove khỏi list this
    public void Remove<T>(T obj, bool destroy = false) where T : UnityEngine.Component
    {
        // Cards to the right of the removed one slide left by one slot; if none lie to the right,
        // nothing moves and the removed slot takes the next card, if there is one.
        List<Transform> lstRight = this.mChildren.FindAll(o => o.localPosition.x > obj.transform.localPosition.x);

        // A rightmost removed card is passed to UpdateItem with index 0 and only maxIndex changes.
        if (lstRight == null || lstRight.Count == 0)
        {
            UpdateItem(obj.transform, 0);
            maxIndex--;
            return;
        }

        var center = this.GetCenter();
        lstRight.Sort((x, y) => x.localPosition.x.CompareTo(y.localPosition.x));

        // Sorting by x makes the last entry the rightmost card; the removed slot takes that
        // position with its children hidden, so once the others close the gap it is the free slot
        // at the end.
        obj.transform.localPosition = lstRight[lstRight.Count - 1].localPosition;
        Utils.ShowChildren(obj.transform, false);
        StartCoroutine(_Extend(lstRight, -1, () =>
        {
            ScrollView.MoveRelative(new Vector3(20, 0, 0));
        }));

        Debug.Log("before relative " + transform.name);
        // UpdateItem receives the number of cards to the right minus one, e.g. 3 cards gives 2.
        UpdateItem(obj.transform, lstRight.Count - 1);
        Debug.Log("after relative " + transform.name);
        maxIndex--;
    }

    /// <summary>
    /// Like Remove, except that with no card to the right it returns without changes, and the
    /// parked slot keeps its children visible.
    /// </summary>
    public void RemoveLeft<T>(T obj, bool destroy = false) where T : UnityEngine.Component
    {
        List<Transform> lstRight = this.mChildren.FindAll(o => o.localPosition.x > obj.transform.localPosition.x);

        if (lstRight == null || lstRight.Count == 0) return;

        var center = this.GetCenter();
        lstRight.Sort((x, y) => x.localPosition.x.CompareTo(y.localPosition.x));

        obj.transform.localPosition = lstRight[lstRight.Count - 1].localPosition;
        StartCoroutine(_Extend(lstRight, -1, () =>
        {
            ScrollView.MoveRelative(new Vector3(20, 0, 0));
        }));

        Debug.Log("before relative " + transform.name);
        UpdateItem(obj.transform, lstRight.Count - 1);
        Debug.Log("after relative " + transform.name);
        maxIndex--;
    }

    /// <summary>
    /// Cards left of the removed one slide one slot right and the removed slot takes the leftmost
    /// position, passed to UpdateItem as index 0; with nothing to the left it returns without
    /// changes.
    /// </summary>
    public void RemoveRight<T>(T obj, bool destroy = false) where T : UnityEngine.Component
    {
        List<Transform> lstLeft = this.mChildren.FindAll(o => o.localPosition.x < obj.transform.localPosition.x);

        if (lstLeft == null || lstLeft.Count == 0) return;

        var center = this.GetCenter();
        lstLeft.Sort((x, y) => x.localPosition.x.CompareTo(y.localPosition.x));

        obj.transform.localPosition = lstLeft[0].localPosition;
        StartCoroutine(_Extend(lstLeft, 1, () =>
        {
            ScrollView.MoveRelative(new Vector3(-20, 0, 0));
        }));

        Debug.Log("before relative " + transform.name);
        UpdateItem(obj.transform, 0);
        Debug.Log("after relative " + transform.name);
        maxIndex--;
    }

    // Kiểm tra card còn tồn tại trong danh sách hay ko
    public bool Exists<T>(T obj) where T : UnityEngine.Component
    {
        // Checks the transform's children through GetListCard, so a card parented here but missing
        // from mChildren still counts.
        foreach (var item in this.GetListCard<T>())
        {
            if (item.Equals(obj)) return true;
        }
        return false;
    }

    public void RePosition()
    {
        for (int i = 0; i < mChildren.Count; i++)
        {
            // Positions follow list order along the scroll axis: horizontal gives x = i *
            // itemSize, vertical gives y = -i * itemSize.
            mChildren[i].localPosition = this.ScrollView.movement == UIScrollView.Movement.Horizontal ? new Vector3(i * itemSize, 0, 0) : new Vector3(0, -i * itemSize, 0);
        }

        // Only the scrolling axis of the view is reset and the clip offset zeroed, so the first
        // slot lines up with the panel origin again.
        if (ScrollView.movement == UIScrollView.Movement.Horizontal)
            ScrollView.transform.localPosition = new Vector3(0,
                                                         this.ScrollView.transform.localPosition.y,
                                                           0);
        else
            ScrollView.transform.localPosition = new Vector3(ScrollView.transform.localPosition.x,
                                                                  0,
                                                                  0);
        ScrollView.panel.clipOffset = Vector2.zero;
    }

    public void Clear()
    {
        // Slots are hidden, not removed, so they stay in mChildren for reuse.
        for (int i = 0; i < mChildren.Count; i++)
        {
            Utils.ShowChildren(mChildren[i], false);
        }
        RePosition();
    }

    public DragItem GetItem(int cardNumber)
    {
        for (int i = 0; i < mChildren.Count; i++)
        {
            var drag = mChildren[i].GetComponent<DragItem>();

            // Slots with every child hidden are skipped, so a cleared slot still holding a
            // matching CardId is not returned.
            if (drag != null && drag.CardId == cardNumber && Utils.HasChildVisibale(drag.transform))
                return drag;
        }

        return null;
    }

    public Transform FindNextVisible()
    {
        // The first pass takes the leftmost slot that is active but shows no child; only if none
        // exists does the second pass take the leftmost inactive slot, and null is returned when
        // neither is found.
        int idxVisible = -1;
        // Starting at Int32.MaxValue lets any real slot position win the first comparison.
        var minPosVisible = new Vector3(Int32.MaxValue, 0, 0);
        for (int i = 0; i < mChildren.Count; i++)
        {
            var e = mChildren[i];

            if (!Utils.HasChildVisibale(e))
            {
                if (e.localPosition.x < minPosVisible.x && e.gameObject.activeSelf)
                {
                    minPosVisible = e.localPosition;
                    idxVisible = i;
                }
            }
        }

        if (idxVisible != -1) return mChildren[idxVisible];

        var minPosGameObject = new Vector3(Int32.MaxValue, 0, 0);

        for (int i = 0; i < mChildren.Count; i++)
        {
            var e = mChildren[i];

            if (e.localPosition.x < minPosGameObject.x && !e.gameObject.activeSelf)
            {
                minPosGameObject = e.localPosition;
                idxVisible = i;
            }
        }

        if (idxVisible >= 0) return mChildren[idxVisible];

        return null;
    }

    //AutoScroll
    public void AutoScroll(int from, int to, Action onComplete = null)
    {
        StartCoroutine(_AutoScroll(from, to, onComplete));
    }

    IEnumerator _AutoScroll(int from, int to, Action onComplete)
    {
        // from greater than to gives a positive step, moving the content right.
        int direction = from > to ? 1 : -1;
        int distance = Mathf.Abs(from - to);

        // Moves two items per frame, and a final single-item step covers an odd distance, e.g. from
        // 0 to 5 moves 4 items over 2 frames and then 1 more.
        for (var i = 0; i < distance / 2; i++)
        {
            ScrollView.MoveRelative(new Vector3(direction * itemSize * 2, 0, 0));
            yield return new WaitForEndOfFrame();
        }
        if (distance % 2 == 1)
            ScrollView.MoveRelative(new Vector3(direction * itemSize, 0, 0));

        // The callback runs after the final move.
        if (onComplete != null) onComplete();
    }

    // Gắn một card mới, tìm thằng gần vô nhất
    public DragItem GetClosest(Transform obj)
    {
        // Only slots with a visible child are candidates, and at least two are needed or null is
        // returned.
        List<Transform> lstFind = this.mChildren.FindAll(Utils.HasChildVisibale);

        if (lstFind == null || lstFind.Count <= 1) return null;

        lstFind.Sort((x, y) => x.localPosition.x.CompareTo(y.localPosition.x));
        int idx = 0;
        var min = lstFind[idx];
        for (int i = idx + 1; i < lstFind.Count; i++)
        {
            var item = lstFind[i];

            // Distance uses world positions, and the strict comparison keeps the leftmost of
            // equally near slots.
            if (Vector3.Distance(min.transform.position, obj.position) > Vector3.Distance(item.position, obj.position))
            {
                min = item;
                idx = i;
            }
        }

        // Returns the nearest slot if it lies right of obj, else the one after it, e.g. slots at x
        // 0, 100 and 200 with obj at 130: the nearest, 100, lies left, so the slot at 200 is
        // returned; null when the nearest is last.
        if (min.position.x > obj.position.x)
        {
            return min.GetComponent<DragItem>();
        }
        else
        {
            if (idx < lstFind.Count - 1)
                return lstFind[idx + 1].GetComponent<DragItem>();
            else
                return null;
        }
    }

    // Tìm item gắn card mới vô nằm sau cái card vừa gắn
    public Transform SpaceNextItem(DragItem closest)
    {
        // The slot farthest from the panel centre is the one reused for the new card.
        var hideObj = GetFarItem();

        if (closest != null && closest.CardId > 0)
        {
            // Removing first shifts later indices, so IndexOf gives closest's current index and
            // Insert puts the reused slot just before it.
            mChildren.Remove(hideObj);
            int index = mChildren.IndexOf(closest.transform);
            mChildren.Insert(index, hideObj);
            // The reused slot takes closest's position and card id, and every other slot at or
            // right of that position then slides one slot right to make room.
            hideObj.localPosition = closest.transform.localPosition;
            hideObj.GetComponent<DragItem>().CardId = closest.CardId;

            List<Transform> lstRight = this.mChildren.FindAll(
                o => o.localPosition.x >= closest.transform.localPosition.x && !o.Equals(hideObj));

            if (lstRight.Count > 0)
            {
                lstRight.Sort((x, y) => x.localPosition.x.CompareTo(y.localPosition.x));
                StartCoroutine(_Extend(lstRight, 1));
            }
        }
        else
        {
            // Without a closest card holding an id above zero, the far slot is left alone and
            // FindNextVisible's result, possibly null, is returned instead.
            hideObj = FindNextVisible();
        }

        return hideObj;
    }

    IEnumerator _Extend(List<Transform> lst, int direction, Action callBack = null)
    {
        // time counts down from 0.07 in steps of 0.01, giving 7 frames; each frame moves every
        // item by v * 0.01 = itemSize / 7, so each ends one itemSize away, e.g. 140 moves 20 per
        // frame.
        float time = 0.07f;
        float total = 0;
        if (lst != null)
        {
            float v = itemSize / time;
            while (time > 0)
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    total += v * .01f;
                    lst[i].localPosition += new Vector3(v * .01f, 0, 0) * direction;
                }

                // Rounding to two decimals keeps float error from leaving a small positive
                // remainder that would add an eighth step.
                time = (float)System.Math.Round(time - 0.01f, 2);
                yield return new WaitForEndOfFrame();
            }
            // WrapContent and the callback run only after the slide finishes; with a null list
            // neither runs.
            WrapContent();
            if (callBack != null) callBack();
        }
    }


    public void SetColor(int idx, Color color)
    {
        Visitor(mChildren[idx], color);
    }

    public void SetColor(Transform obj, Color color)
    {
        Visitor(obj, color);
    }

    private void Visitor(Transform node, Color color)
    {
        // Recurses through every descendant, colouring each Renderer's material.
        if (node.GetComponent<Renderer>() != null)
            node.GetComponent<Renderer>().material.color = color;

        for (int i = 0; i < node.childCount; i++)
        {
            Visitor(node.GetChild(i), color);
        }
    }

    public void SetData(int idx, ItemCard data)
    {
        // Nothing happens when the slot has no DragItem.
        SetData(mChildren[idx].GetComponent<DragItem>(), data);
    }

    public void SetData(DragItem item, ItemCard data)
    {
        if (item != null)
        {
            // Re-activates the slot and shows its children, undoing what Clear and Remove hide.
            item.gameObject.SetActive(true);
            item.SetCard(data.cardNo);
            item.SetNumber(data.count);
            Utils.ShowChildren(item.transform, true);
        }
    }

    // Tìm card kế bên - nút hiệu ứng

    public DragItem FindNextSibling(DragItem item)
    {
        // Finds the slot exactly one itemSize to the right using Vector3 equality, which in Unity
        // tolerates tiny float differences; null when no slot sits there.
        var find = mChildren.Find(o => o.transform.localPosition == item.transform.localPosition + new Vector3(itemSize, 0, 0));
        if (find != null) return find.GetComponent<DragItem>();
        return null;
    }

    public DragItem FindPreSibling(DragItem item)
    {
        var find = mChildren.Find(o => o.transform.localPosition == item.transform.localPosition - new Vector3(itemSize, 0, 0));
        if (find != null) return find.GetComponent<DragItem>();

        return null;
    }

    private Vector3 GetCenter(Vector3[] corners = null)
    {
        if (corners == null) corners = GetCorners();

        // Corners 0 and 2 are opposite panel corners, so their midpoint is the panel centre in
        // this transform's space.
        Vector3 center = UnityEngine.Vector3.Lerp(corners[0], corners[2], 0.5f);
        return center;
    }

    private Transform GetInvisibleItem()
    {
        float size = this.itemSize * mChildren.Count * 0.5f;
        Vector3[] corners = GetCorners();
        Vector3 center = GetCenter(corners);

        // The panel edges widened by one itemSize are compared with each slot's x offset from the
        // centre; the first slot outside is returned, otherwise null.
        float minX = corners[0].x - itemSize;
        float maxX = corners[2].x + itemSize;
        for (int i = 0; i < mChildren.Count; i++)
        {
            var item = mChildren[i];
            var dis = item.localPosition.x - center.x;

            if (dis > maxX || dis < minX)
            {
                UnityEngine.Debug.LogError(dis + " " + minX + " " + maxX);
                return item;
            }
        }
        return null;
    }

    private Transform GetFarItem()
    {
        var corners = GetCorners();

        Vector3 center = UnityEngine.Vector3.Lerp(corners[0], corners[2], 0.5f);

        // Ties keep the earlier index, and if every slot sits at the centre index 0 is returned;
        // an empty mChildren makes the final access throw.
        float maxDis = 0;
        int farIdx = 0;

        for (int i = 0; i < mChildren.Count; i++)
        {
            var item = mChildren[i];
            if (maxDis < Mathf.Abs(item.localPosition.x - center.x))
            {
                maxDis = Mathf.Abs(item.localPosition.x - center.x);
                farIdx = i;
            }
        }

        return mChildren[farIdx];
    }

    private Vector3[] GetCorners()
    {
        // The panel's world corners are converted in place into this transform's space so they
        // compare with children's localPosition.
        Vector3[] corners = ScrollView.panel.worldCorners;

        for (int j = 0; j < 4; j++)
        {
            Vector3 v = corners[j];
            v = transform.InverseTransformPoint(v);
            corners[j] = v;
        }

        return corners;
    }

    public void Test()
    {
        for (int i = 0; i < mChildren.Count; i++)
        {
            Debug.LogError(mChildren[i].name + " before --> " + mChildren.Count);
        }

        // Moves the last list entry to the front of mChildren, since IndexOf(first) is 0 after the
        // removal; positions are untouched, and at least two entries are needed.
        var last = mChildren[mChildren.Count - 1];
        var first = mChildren[0];

        mChildren.Remove(last);
        int idx = mChildren.IndexOf(first);
        mChildren.Insert(idx, last);

        for (int i = 0; i < mChildren.Count; i++)
        {
            Debug.LogError(mChildren[i].name + " after --> " + mChildren.Count);
        }
    }
}
