/*
 * Defines the UI element for one hair material template. It exposes a two-way bindable
 * ActiveValue, and a click applies the template bound as its context.
 */
using UnityEngine;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using HairMaterialTemplate = MilaBex.Studio.HairEditor.HairMaterialTemplate;


namespace VRoidStudio.GUI.AvatarEditor.HairEditor
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    sealed partial class HairMaterialTemplateTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Because the binding mode is TwoWay, changes made here are written back to the binding
        /// source. The default value is null.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(
            propertyName: "ActiveValue",
            returnType: typeof(HairMaterialTemplate.ViewModel),
            declaringType: typeof(HairMaterialTemplateTransform),
            defaultValue: default(HairMaterialTemplate.ViewModel),
            defaultBindingMode: BindingMode.TwoWay);

        public HairMaterialTemplate.ViewModel ActiveValue
        {
            get => (HairMaterialTemplate.ViewModel)GetValue(ActiveValueProperty);
            set => SetValue(ActiveValueProperty, value);
        }


        public HairMaterialTemplateTransform()
        {
            InitializeComponent();
        }


        void OnClick(UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            // The click applies the BindingContext template, not ActiveValue. The cast fails if
            // the context is another type.
            var parent = (HairMaterialTemplate.ViewModel)BindingContext;
            parent.Apply();
        }
    }
}
