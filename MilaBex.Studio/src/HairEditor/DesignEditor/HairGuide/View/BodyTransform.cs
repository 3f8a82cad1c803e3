/*
 * Bindable view object for the body mesh, acting as a click and drag target in 3D. Three bindable
 * properties carry its state. IsColliderEnabled and IsInteractable flow in from a binding and both
 * default to true, while Collider flows out to its binding source. The four On methods are the
 * entry points for 3D pointer input. Each forwards its PointerInfo to the matching C# event only
 * while IsInteractable is true.
 */
using System;
using UnityEngine;
using MilaBex.Studio.View;
using static MilaBex.UI.Component.EventSystem3D;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View
{
    public sealed partial class BodyTransform : VRoidMeshTransformBase
    {
        public bool IsColliderEnabled
        {
            get => (bool) GetValue(IsColliderEnabledProperty);
            set => SetValue(IsColliderEnabledProperty, value);
        }

        public bool IsInteractable
        {
            get => (bool) GetValue(IsInteractableProperty);
            set => SetValue(IsInteractableProperty, value);
        }

        public Collider Collider
        {
            get => (Collider) GetValue(ColliderProperty);
            set => SetValue(ColliderProperty, value);
        }

        public event Action<PointerInfo> PointerClick3D;

        public event Action<PointerInfo> BeginDrag3D;

        public event Action<PointerInfo> Drag3D;

        public event Action<PointerInfo> EndDrag3D;

        public BodyTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drops the click when interaction is off. With no subscribers, the null-conditional
        /// invoke does nothing.
        /// </summary>
        public void OnPointerClick3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }

            PointerClick3D?.Invoke(pointerInfo);
        }

        /// <summary>
        /// Uses the same gate as the click, so begin, drag and end are each checked on their own.
        /// If the flag changes in the middle of a drag, subscribers can see a drag step without its
        /// begin.
        /// </summary>
        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }

            BeginDrag3D?.Invoke(pointerInfo);
        }

        public void OnDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }

            Drag3D?.Invoke(pointerInfo);
        }

        public void OnEndDrag3D(PointerInfo pointerInfo)
        {
            if (!IsInteractable)
            {
                return;
            }

            EndDrag3D?.Invoke(pointerInfo);
        }

        public static readonly BindableProperty IsColliderEnabledProperty = BindableProperty.Create(
                nameof(IsColliderEnabled)
                , typeof(bool)
                , typeof(BodyTransform)
                , true
                , BindingMode.OneWay
                , null
                , null
        );

        public static readonly BindableProperty IsInteractableProperty = BindableProperty.Create(
                nameof(IsInteractable)
                , typeof(bool)
                , typeof(BodyTransform)
                , true
                , BindingMode.OneWay
                , null
                , null
        );

        /// <summary>
        /// With OneWayToSource, a value set on this object is pushed to the bound source, which
        /// lets a view model receive the Collider. This side starts as null.
        /// </summary>
        public static readonly BindableProperty ColliderProperty = BindableProperty.Create(
                nameof(Collider)
                , typeof(Collider)
                , typeof(BodyTransform)
                , null
                , BindingMode.OneWayToSource
                , null
                , null
        );
    }
}
