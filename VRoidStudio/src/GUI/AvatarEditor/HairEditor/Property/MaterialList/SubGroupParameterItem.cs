/*
 * Expandable list item that ParameterItemTemplateSelector uses for subgroup nodes; its constructor
 * only runs InitializeComponent.
 */
using Mux;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UnityEngine;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property.MaterialList
{
    public sealed partial class SubGroupParameterItem : ExpanderTransform
    {
        public SubGroupParameterItem()
        {
            InitializeComponent();
        }
    }
}
