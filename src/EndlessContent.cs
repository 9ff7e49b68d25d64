using System.Collections.Generic;
using UnityEngine;

namespace RenriTec
{
	/// <summary>
	/// Endless list: a few child slots, itemSize apart, stand for the items minIndex to maxIndex.
	/// When the parent scroll view moves or its clipping is set, a slot that leaves its clipped
	/// region on one side goes to the other end, if an item is there, and each slot that stands
	/// for an item is refilled through onInitializeItem. Slot i shows item x / itemSize, or
	/// -y / itemSize in a vertical list.
	/// </summary>
	public class EndlessContent : MonoBehaviour
	{
		public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

		public int itemSize = 100;
		public int minIndex = 0;
		public int maxIndex = 0;
		public OnInitializeItem onInitializeItem;

		protected List<Transform> mChildren = new List<Transform>();

		UIScrollView mScroll;
		Vector3 mScrollPos;
		Vector2 mClipOffset;

		protected virtual void Start()
		{
			mScroll = GetComponentInParent<UIScrollView>();
			for (int i = 0; i < transform.childCount; i++)
				if (!mChildren.Contains(transform.GetChild(i)))
					mChildren.Add(transform.GetChild(i));
			mChildren.Sort((a, b) => Position(a).CompareTo(Position(b)) * (Horizontal ? 1 : -1));
			if (mScroll != null && mScroll.panel != null)
				mScroll.panel.onClipMove += delegate { WrapContent(); };
			WrapContent();
		}

		protected virtual void LateUpdate()
		{
			if (mScroll == null || mScroll.panel == null)
				return;
			if (mScroll.transform.localPosition != mScrollPos || mScroll.panel.clipOffset != mClipOffset)
				WrapContent();
		}

		bool Horizontal
		{
			get { return mScroll == null || mScroll.movement != UIScrollView.Movement.Vertical; }
		}

		float Position(Transform t)
		{
			return Horizontal ? t.localPosition.x : t.localPosition.y;
		}

		int RealIndex(float position)
		{
			return Mathf.RoundToInt((Horizontal ? position : -position) / itemSize);
		}

		public void WrapContent()
		{
			if (mScroll == null || mScroll.panel == null || mChildren.Count == 0)
				return;
			mScrollPos = mScroll.transform.localPosition;
			mClipOffset = mScroll.panel.clipOffset;

			Vector3[] corners = mScroll.panel.worldCorners;
			for (int j = 0; j < 4; j++)
				corners[j] = transform.InverseTransformPoint(corners[j]);
			Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
			float extents = itemSize * mChildren.Count * 0.5f;

			for (int i = 0; i < mChildren.Count; i++)
			{
				Transform t = mChildren[i];
				float distance = Position(t) - (Horizontal ? center.x : center.y);
				float shift = distance < -extents ? extents * 2 : distance > extents ? -extents * 2 : 0;
				int realIndex = RealIndex(Position(t) + shift);
				if (shift != 0 && realIndex >= minIndex && realIndex <= maxIndex)
					t.localPosition += Horizontal ? new Vector3(shift, 0, 0) : new Vector3(0, shift, 0);
				else
					realIndex = RealIndex(Position(t));
				// Each slot that stands for an item is filled with it.
				if (realIndex >= minIndex && realIndex <= maxIndex)
					UpdateItem(t, i);
			}
		}

		protected virtual void UpdateItem(Transform item, int index)
		{
			if (onInitializeItem != null)
				onInitializeItem(item.gameObject, index, RealIndex(Position(item)));
		}
	}
}
