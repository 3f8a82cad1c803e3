/*
 * Reports a height that scales the first child's preferred height by a bias, so a bias of 0
 * collapses it to nothing and 1 shows the whole child.
 */
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;

namespace VRoidStudio.GUI.UserControls
{
	internal sealed class VRoidStudioExpanderLayoutElement : LayoutElement, ILayoutGroup, ILayoutElement, ILayoutController
	{
		public float bias
		{
			get
			{
				return this._bias;
			}
			set
			{
				this._bias = value;
				// Marks the layout for rebuild so the new bias takes effect.
				this.SetDirty();
			}
		}

		public override float minHeight
		{
			get
			{
				return 0f;
			}
		}

		public override float preferredHeight
		{
			get
			{
				// For example, a child preferring 99 gives a stored 100, and a bias of 0.5 reports
				// 50.
				return base.preferredHeight * this._bias;
			}
		}

		private void OnTransformChildrenChanged()
		{
			this.CalculateLayoutInputVertical();
		}

		public override void CalculateLayoutInputVertical()
		{
			base.CalculateLayoutInputVertical();
			// With no children, the base preferred height is kept.
			if (base.transform.childCount > 0)
			{
				RectTransform rectTransform = base.transform.GetChild(0) as RectTransform;
				base.preferredHeight = LayoutUtility.GetPreferredHeight(rectTransform) + 1f;
			}
		}

		public void SetLayoutHorizontal()
		{
		}

		public void SetLayoutVertical()
		{
		}

		[SerializeField]
		private float _bias;
	}
}
