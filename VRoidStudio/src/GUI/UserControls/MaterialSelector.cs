/*
 * Shows the materials of a bound MaterialSet, optionally narrowed to those carrying one tag, and
 * lets the user pick one and ask for it to be duplicated. Setting MaterialSet moves a
 * PropertyChanged subscription from the old set to the new one. ShownMaterials is recomputed when
 * the set changes, when the tag changes and when any property of the set changes. SelectedMaterial
 * is two-way, so a pick is written back to the bound source, and the Duplicate event hands that
 * material to whichever handler does the copying.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MilaBex.UI;
using VRoidStudio.Application;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class MaterialSelector : TranslatableRectTransform
    {
        public static readonly BindableProperty SelectedMaterialProperty = BindableProperty.Create(
            propertyName: "SelectedMaterial",
            returnType: typeof(VRoidMaterial),
            declaringType: typeof(MaterialSelector),
            defaultBindingMode: BindingMode.TwoWay
        );
        public static readonly BindableProperty MaterialSetProperty = BindableProperty.Create(
            propertyName: "MaterialSet",
            returnType: typeof(MaterialSet),
            declaringType: typeof(MaterialSelector),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnMaterialSetChanged
        );
        public static readonly BindableProperty IncludeTagProperty = BindableProperty.Create(
            propertyName: "IncludeTag",
            returnType: typeof(string),
            declaringType: typeof(MaterialSelector),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (sender, oldTag, newTag) => ((MaterialSelector)sender).UpdateShownMaterials()
        );
        /// <summary>
        /// Result of UpdateShownMaterials; null whenever no MaterialSet is bound.
        /// </summary>
        public static readonly BindableProperty ShownMaterialsProperty = BindableProperty.Create(
            propertyName: "ShownMaterials",
            returnType: typeof(ReadOnlyCollection<VRoidMaterial>),
            declaringType: typeof(MaterialSelector),
            defaultBindingMode: BindingMode.OneWay
        );

        public VRoidMaterial SelectedMaterial
        {
            get { return GetValue(SelectedMaterialProperty) as VRoidMaterial; }
            set { SetValue(SelectedMaterialProperty, value); }
        }
        public MaterialSet MaterialSet
        {
            get { return GetValue(MaterialSetProperty) as MaterialSet; }
            set { SetValue(MaterialSetProperty, value); }
        }
        public string IncludeTag
        {
            get { return GetValue(IncludeTagProperty) as string; }
            set { SetValue(IncludeTagProperty, value); }
        }
        public ReadOnlyCollection<VRoidMaterial> ShownMaterials
        {
            get { return GetValue(ShownMaterialsProperty) as ReadOnlyCollection<VRoidMaterial>; }
            set { SetValue(ShownMaterialsProperty, value); }
        }
        /// <summary>
        /// Looked up again on each read, so once TextPropertyChange notifies, bindings get the text
        /// for the current language.
        /// </summary>
        public string DuplicateText => MessagesMap.Current["GUI.VRoidStudioStyle.Duplicate"];

        public event Action<VRoidMaterial> Duplicate;

        public MaterialSelector()
        {
            InitializeComponent();
        }

        static void OnMaterialSetChanged(BindableObject sender, object oldMaterialSet, object newMaterialSet)
        {
            var materialSelector = (MaterialSelector)sender;
            // Unsubscribing from the old set stops its later changes from refreshing this
            // selector.
            if (oldMaterialSet != null)
            {
                materialSelector.UnregisterMaterialSetListener((MaterialSet)oldMaterialSet);
            }
            if (newMaterialSet != null)
            {
                materialSelector.RegisterMaterialSetListener((MaterialSet)newMaterialSet);
            }
            materialSelector.UpdateShownMaterials();
        }

        void RegisterMaterialSetListener(MaterialSet m)
        {
            // Any property change of the set triggers a full recompute, whatever the property's
            // name.
            m.PropertyChanged += OnMaterialSetUpdated;
        }

        void UnregisterMaterialSetListener(MaterialSet m)
        {
            m.PropertyChanged -= OnMaterialSetUpdated;
        }

        void OnMaterialSetUpdated(object sender, PropertyChangedEventArgs e)
        {
            UpdateShownMaterials();
        }

        void UpdateShownMaterials()
        {
            if (MaterialSet == null)
            {
                ShownMaterials = null;
                return;
            }
            // A change to IncludeTag also calls this method, so a new tag shows at once, as does
            // the next MaterialSet change or update.
            if (IncludeTag == null || IncludeTag == "")
            {
                // With no tag, the set's own Materials collection is shown as it is, not a
                // filtered copy.
                ShownMaterials = MaterialSet.Materials;
                return;
            }
            var shownList = new System.Collections.Generic.List<VRoidMaterial>();
            // Example: with IncludeTag "Face", a material tagged ["Hair", "Face"] is shown and one
            // tagged ["Hair"] is not.
            foreach (var material in MaterialSet.Materials)
            {
                foreach (var tag in material.Tags)
                {
                    if (tag == IncludeTag)
                    {
                        shownList.Add(material);
                        // Stopping at the first match means a material is listed once, even if its
                        // tags contain the wanted tag more than once.
                        break;
                    }
                }
            }
            ShownMaterials = new ReadOnlyCollection<VRoidMaterial>(shownList);
        }


        void OnDuplicate()
        {
            // Duplicate is raised only when both a selection and a set are present; otherwise the
            // request is dropped.
            if (SelectedMaterial != null && MaterialSet != null)
            {
                Duplicate?.Invoke(SelectedMaterial);
            }
        }

        protected override void TextPropertyChange()
        {
            // Raised when the base class reports a text change, so bound views re-read the
            // translated DuplicateText.
            OnPropertyChanged(nameof(DuplicateText));
        }
    }
}
