/*
 * Markup-driven TextButtonTransform whose constructor only builds its XAML-declared content
 * through the generated InitializeComponent.
 */
using Mux.Markup;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed partial class DefaultTextButtonTransform : TextButtonTransform
    {
        public DefaultTextButtonTransform()
        {
            InitializeComponent();
        }
    }
}
