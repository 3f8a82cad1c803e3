/*
 * Declares a check box variant with a bindable string, Text, shown beside the box per its doc
 * comment. The value lives in TextProperty with an empty-string default, and all other check box
 * behavior comes from CheckBoxTransformBase.
 */
using Mux;
using Mux.Markup;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using Font = UnityEngine.Font;

namespace MilaBex.UI.View
{
    public sealed partial class TextCheckBoxTransform : CheckBoxTransformBase
    {
        /// <summary>
        /// チェックボックスの隣のテキスト
        /// </summary>
        public string Text
        {
            // Reads through the bindable property store, so a value supplied by a binding is
            // returned here too.
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        #region Bindable Property

        /// <summary>
        /// <see cref="Text"/>のバインダブルプロパティ
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(TextCheckBoxTransform), string.Empty);

        #endregion
        public TextCheckBoxTransform()
        {
            // Loads the markup half of this partial class.
            InitializeComponent();
        }
    }
}
