/*
 * Markup wrapper for the canvas scaler component, with no members of its own.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class CanvasScaler : Behaviour<Component.CanvasScaler> { }
}
