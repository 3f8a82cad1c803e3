/*
 * Wraps a picker area with a hover tooltip and exposes its pointer and selection events. The
 * tooltip text is bound to ToolTip; it is shown on pointer enter and hidden on exit. The tooltip
 * and both emitters are created as fields, so the Add methods can register handlers before or
 * after AwakeInMainThread attaches them as children.
 */
using System;
using Mux.Markup;
using UnityEngine.EventSystems;
using MilaBex.UI.View;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public class PickerContainerTransform : RectTransform
    {
        public static readonly BindableProperty ToolTipProperty = BindableProperty.Create(
            propertyName: nameof(ToolTip),
            returnType: typeof(string),
            declaringType: typeof(PickerContainerTransform),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay
        );

        public string ToolTip
        {
            get => (string) GetValue(ToolTipProperty);
            set => SetValue(ToolTipProperty, value);
        }


        readonly PointerEventEmitter _pointerEmitter = new PointerEventEmitter();
        private readonly SelectEventEmitter _selectEmitter = new SelectEventEmitter();
        private readonly MilaBex.UI.View.ToolTip _toolTip = new MilaBex.UI.View.ToolTip();

        public PickerContainerTransform()
        {
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // Hidden until the pointer enters. With anchor 1 and pivot 0, the tooltip starts at
            // the container's right edge and extends 100 units to the right. It is centred
            // vertically and raised by 14.
            _toolTip.ActiveSelf = false;
            _toolTip.X = new Sized {Anchor = 1f, Pivot = 0f, SizeDelta = 100f};
            _toolTip.Y = new Sized {Anchor = 0.5f, Pivot = 0.5f, AnchoredPosition = 14};
            _toolTip.SortingOrder = 10;
            // IgnoreLayout keeps any parent layout group from positioning or sizing the tooltip,
            // so the anchors set above apply.
            _toolTip.Add(new LayoutElement
                {
                    IgnoreLayout = true
                }
            );

            _toolTip.SetBinding(MilaBex.UI.View.ToolTip.TextProperty,
                new Binding(nameof(ToolTip), BindingMode.OneWay, source: this));

            _pointerEmitter.OnPointerEnter += OnPointerEnter;
            _pointerEmitter.OnPointerExit += OnPointerExit;

            Add(_toolTip);
            Add(_pointerEmitter);
            Add(_selectEmitter);
        }

        private void OnPointerEnter(BaseEventData data)
        {
            _toolTip.ActiveSelf = true;
        }

        private void OnPointerExit(BaseEventData data)
        {
            _toolTip.ActiveSelf = false;
        }

        /// <summary>
        /// Each Add call subscribes another wrapper. The wrapper is not stored and there is no
        /// matching remove method, so a handler stays attached once added. A null callBack is
        /// tolerated.
        /// </summary>
        public void AddPointerClickEvent(Action<BaseEventData> callBack)
        {
            _pointerEmitter.OnPointerClick += eventData => { callBack?.Invoke(eventData); };
        }

        public void AddPointerExitEvent(Action<BaseEventData> callBack)
        {
            _pointerEmitter.OnPointerExit += eventData => { callBack?.Invoke(eventData); };
        }


        public void AddSelectEvent(Action<BaseEventData> callBack)
        {
            _selectEmitter.OnSelect += eventData => { callBack?.Invoke(eventData); };
        }

        public void AddDeselectEvent(Action<BaseEventData> callBack)
        {
            _selectEmitter.OnDeselect += eventData => { callBack?.Invoke(eventData); };
        }
    }
}
