/*
 * Layout element that reports a zero minimum height and a preferred height equal to its first
 * child's preferred height plus one, multiplied by bias. It recomputes this when its children
 * change, and it implements ILayoutGroup with SetLayout methods that do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    internal sealed class ExpanderLayoutElement : LayoutElement, ILayoutGroup
    {
        /// <summary>
        /// With the default of 0, preferredHeight reports 0 until bias is set, and setting it
        /// through the property marks the layout dirty.
        /// </summary>
        [SerializeField] private float _bias = 0.0f;
        public float bias
        {
            get => _bias;
            set
            {
                _bias = value;
                SetDirty();
            }
        }
        public override float minHeight => 0;
        /// <summary>
        /// E.g. a child preferring 100 with bias 0.5 gives (100 + 1) * 0.5 = 50.5.
        /// </summary>
        public override float preferredHeight => base.preferredHeight * _bias;

        private void OnTransformChildrenChanged()
        {
            CalculateLayoutInputVertical();
        }
        
        public override void CalculateLayoutInputVertical()
        {
            base.CalculateLayoutInputVertical();
            
            // Only the first child counts; with no children, the previously stored value stays.
            if (transform.childCount > 0)
            {
                var child = (RectTransform)transform.GetChild(0);
                
                // This writes through the base setter, and the getter above then scales the stored
                // value.
                preferredHeight = LayoutUtility.GetPreferredHeight(child) + 1;//少数精度の誤差を考慮して1se;高めにしておく
            }
        }

        public void SetLayoutHorizontal()
        {
            //no-op
        }

        public void SetLayoutVertical()
        {
            //no-op
        }
    }
}
