/*
 * Layout element that scales its preferred height by bias and allows collapsing to zero height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VRoidStudio.GUI.UserControls
{
    internal sealed class GroupTransformExpanderLayoutElement : LayoutElement, ILayoutGroup
    {
        [SerializeField]
        private float _bias;

        // This layout element's size will be multiplied by bias.
        public float bias
        {
            get {return _bias;}
            set {this._bias = value; SetDirty();}
        }

        public override float minHeight => 0;

        /// <summary>
        /// A base preferred height of 100 with a bias of 0.5 gives 50; a bias of 0 hides the
        /// element.
        /// </summary>
        public override float preferredHeight => base.preferredHeight * _bias;

        private void OnTransformChildrenChanged()
        {
            CalculateLayoutInputVertical();
        }

        public void SetLayoutHorizontal()
        {
        }

        public void SetLayoutVertical()
        {
        }
    }
}
