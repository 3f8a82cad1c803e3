/*
 * Base for checkbox views: a bindable IsOn state drives a theme colour binding on CheckBoxColor
 * and an event carrying the new state. Any change to IsOn, whether from the setter or a two-way
 * binding, reaches OnIsOnChanged, which rebinds the colour and raises OnIsCheckedEvent. The
 * constructor runs the same update once, so the colour matches the default state of true.
 */
using Mux.Markup;
using System;
using Mux.Markup.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    /**
     * <summary>チェックボックスの基底クラスです。</summary>
     */
    public abstract class CheckBoxTransformBase : Mux.Markup.RectTransform
    {
        /**
     * <summary>チェックボックスの状態です。チェックされている場合はtrueです。</summary>
     */
        public static readonly BindableProperty IsOnProperty =
            BindableProperty.Create("IsOn", typeof(bool), typeof(CheckBoxTransformBase), true, BindingMode.TwoWay, null, OnIsOnChanged);
        /**
     * <summary>チェックボックスの状態です。チェックされている場合はtrueです。</summary>
     */
        
        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            set
            {
                // An equal value returns before SetValue, so assigning the current state does
                // nothing.
                if (IsOn == value)
                {
                    return;
                }
                SetValue(IsOnProperty, value);
            }
        }

        /**
     * <summary>チェックボックスの操作可否です。trueの場合は操作できます。</summary>
     */
        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create("Interactable", typeof(bool), typeof(CheckBoxTransformBase), true, BindingMode.OneWay);
        /**
        * <summary>チェックボックスの操作可否です。trueの場合は操作できます。</summary>
        */
        
        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }
        /**
     * <summary>チェックボックスの色が変化した時に実行されます。チェックボックスの色をViewControllerに伝えるために使います。</summary>
     */
        public event Action<bool> OnIsCheckedEvent;

        /// <summary>
        /// Black is only the declared default; the constructor replaces it with a theme colour
        /// binding straight away.
        /// </summary>
        public static readonly BindableProperty CheckBoxColorProperty =
            BindableProperty.Create("CheckBoxColor", typeof(UnityEngine.Color), typeof(CheckBoxTransformBase), UnityEngine.Color.black, BindingMode.OneWay);

        public UnityEngine.Color CheckBoxColor
        {
            get => (UnityEngine.Color)GetValue(CheckBoxColorProperty);
            set => SetValue(CheckBoxColorProperty, value);
        }
        
        public static readonly BindableProperty TargetGraphicProperty =
            BindableProperty.Create("TargetGraphic", typeof(UnityEngine.UI.Graphic), typeof(CheckBoxTransformBase), null, BindingMode.OneWay);
        public UnityEngine.UI.Graphic TargetGraphic {
            get => (UnityEngine.UI.Graphic)GetValue(TargetGraphicProperty);
            set => SetValue(TargetGraphicProperty, value);
        }

        /// <summary>
        /// Runs at construction, before any handler can be attached, so only the initial colour
        /// binding has an effect: with the default IsOn of true it binds CaldatraBlue.
        /// </summary>
        protected CheckBoxTransformBase()
        {
            UpdateCheckBoxColor();
        }
        
        /**
     * <summary>チェックボックスの色を更新します。</summary>
     */
        private void UpdateCheckBoxColor()
        {
            // Rebinding swaps the theme colour: CaldatraBlue when checked, BlackFade40 when not.
            // The event then passes the new state.
            SetBinding(CheckBoxColorProperty, IsOn ? ViewModelBase.CreateColorBinding("CaldatraBlue") : ViewModelBase.CreateColorBinding("BlackFade40"));
            OnIsCheckedEvent?.Invoke(IsOn);
        }
        
        /// <summary>
        /// Property-changed callback for IsOn; for example, going from true to false rebinds the
        /// colour to BlackFade40 and invokes OnIsCheckedEvent with false.
        /// </summary>
        private static void OnIsOnChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CheckBoxTransformBase) bindable).UpdateCheckBoxColor();
        }
    }
}
