/*
 * A rect transform whose content comes from its XAML markup, exposing a parameter label and a
 * float value that bindings can set and, through two-way binding, read back.
 */
using System.Runtime.CompilerServices;
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
    /**
     * <summary>パラメーターのCheckboxViewです。</summary>
     */
    
    public sealed partial class CheckBoxSingleParameterTransform : Mux.Markup.RectTransform
    {
        /**
     * <summary>パラメーターの名前です。</summary>
     */
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create("Label", typeof(string), typeof(CheckBoxSingleParameterTransform), "");
        
        /**
     * <summary>パラメーターの名前です。</summary>
     */
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }
        
        /**
     * <summary>パラメーターの値です。　</summary>
     */
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(float), typeof(CheckBoxSingleParameterTransform), 0.0f, BindingMode.TwoWay);
        
        /**
     * <summary>パラメーターの値です。　</summary>
     */
        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public CheckBoxSingleParameterTransform()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Loads the markup declared for this type into the instance at runtime through
        /// LoadFromXaml.
        /// </summary>
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(CheckBoxSingleParameterTransform));
        }
    }
}
