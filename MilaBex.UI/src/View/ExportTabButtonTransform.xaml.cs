/*
 * Provides a Mux tab button view, loaded from its XAML, whose text and background colours follow
 * the IsOn flag. Click listeners are kept in a private UnityEvent: OnClick adds and removes them
 * through Mux.Forms.mainThread, and OnClickDelegate fires them. Each change of IsOn calls
 * UpdateVisualProperties, which rebinds TextColor and BackColor to named colours obtained from
 * ViewModelBase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Mux.Markup;


namespace MilaBex.UI.View
{
    public class ExportTabButtonTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Holds the click listeners; being readonly, this one instance lives as long as the view,
        /// so listeners added through OnClick stay attached until removed.
        /// </summary>
        readonly UnityEngine.UI.Button.ButtonClickedEvent _onClick = new UnityEngine.UI.Button.ButtonClickedEvent();
        
        /// <summary>
        /// Loads the XAML first, then applies the colour bindings for the current IsOn, so the
        /// colours are set even when IsOn keeps its default of false and its change callback never
        /// runs.
        /// </summary>
        public ExportTabButtonTransform()
        {
            InitializeComponent();
            UpdateVisualProperties();
        }

        /// <summary>
        /// Listener changes are handed to Mux.Forms.mainThread.Send instead of being made on the
        /// calling thread, so the UnityEvent's listener list is changed there.
        /// </summary>
        public event UnityAction OnClick
        {
            add
            {
                Mux.Forms.mainThread.Send(_ =>
                {
                    ((UnityEvent) _onClick).AddListener(value);
                }, null);
            }
            remove
            {
                Mux.Forms.mainThread.Send(_ =>
                {
                    ((UnityEvent) _onClick).RemoveListener(value);
                }, null);
            }
        }
        /// <summary>
        /// Calls, with no arguments, every listener currently added through OnClick.
        /// </summary>
        public void OnClickDelegate()
        {
            ((UnityEvent) _onClick)?.Invoke();
        }

        /// <summary>
        /// Defaults to false and binds two-way by default; every change reruns
        /// UpdateVisualProperties to swap the colour bindings.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty IsOnProperty = Xamarin.Forms.BindableProperty.Create(
            "IsOn", typeof(bool), typeof(ExportTabButtonTransform), false, Xamarin.Forms.BindingMode.TwoWay, propertyChanged: OnIsOnPropertyChanged);
        static void OnIsOnPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            ((ExportTabButtonTransform) bindable).UpdateVisualProperties();
        }
        public bool IsOn
        {
            get { return (bool) GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty InteractableProperty = Xamarin.Forms.BindableProperty.Create(
            "Interactable", typeof(bool), typeof(ExportTabButtonTransform), true);
        public bool Interactable
        {
            get { return (bool) GetValue(InteractableProperty); }
            set { SetValue(InteractableProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty TextProperty = Xamarin.Forms.BindableProperty.Create(
            "Text", typeof(string), typeof(ExportTabButtonTransform), "ExportTabButtonTransform");
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty TextColorProperty = Xamarin.Forms.BindableProperty.Create(
            "TextColor", typeof(Color), typeof(ExportTabButtonTransform));
        public Color TextColor
        {
            get { return (Color) GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty BackColorProperty = Xamarin.Forms.BindableProperty.Create(
            "BackColor", typeof(Color), typeof(ExportTabButtonTransform), Color.black);
        public Color BackColor
        {
            get { return (Color) GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        /// <summary>
        /// Picks a pair of named colours from IsOn and binds both colour properties to them: true
        /// gives SelectionForeground text on Gray20, false gives TextWhiteMediumEmphasis text on
        /// Gray60. SetBinding replaces the earlier binding on the same property, so repeated calls
        /// do not stack bindings.
        /// </summary>
        void UpdateVisualProperties()
        {
            if (IsOn)
            {
                SetBinding(TextColorProperty, ViewModelBase.CreateColorBinding("SelectionForeground"));
                SetBinding(BackColorProperty, ViewModelBase.CreateColorBinding("Gray20"));
            }
            else
            {
                SetBinding(TextColorProperty, ViewModelBase.CreateColorBinding("TextWhiteMediumEmphasis"));
                SetBinding(BackColorProperty, ViewModelBase.CreateColorBinding("Gray60"));
            }
        }
        void InitializeComponent()
        {
            this.__InitComponentRuntime();
        }
        void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MilaBex.UI.View.ExportTabButtonTransform));
        }
    }
}
