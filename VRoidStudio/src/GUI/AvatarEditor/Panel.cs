/*
 * Lays out a three-column editor area: a left panel, a center area that takes the leftover width,
 * and a right panel, arranged in a row by a horizontal layout group. The side columns get their
 * widths from LayoutElements whose preferred width starts at MinWidth. Dragging a splitter records
 * an offset when the drag begins, then calls Resize on each move; Resize sets the dragged side's
 * width and shrinks the opposite side so the center keeps at least MinWidth. Bindable flags show
 * or hide each side column together with its splitter and border.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Xamarin.Forms;

using Mux.Markup;
using MilaBex.Studio;
using MilaBex.UI;
using VRoidStudio.Application;
using VRoidStudio.GUI.UserControls;
using Border = MilaBex.UI.View.Image;
using RectTransform = Mux.Markup.RectTransform;
using Style = VRoidStudio.GUI.UserControls.Style;
using Stretch = Mux.Markup.Stretch;


namespace VRoidStudio.GUI.AvatarEditor
{
    public class Panel : RectTransform
    {
        /// <summary>
        /// Lower bound for each side column's width, the share reserved for the center column in
        /// Resize, and the starting preferred width of both side columns.
        /// </summary>
        private const float MinWidth = 296.0f;

        /// <summary>
        /// Holds the right column with its LayoutElement and splitter, so toggling ActiveRightPanel
        /// hides all three at once.
        /// </summary>
        private readonly RectTransform rightPanelContainer;

        /// <summary>
        /// These offsets are captured when a drag begins: the width minus (left) or plus (right)
        /// the pointer's local X. Later drag events then move the column edge by exactly the
        /// pointer's travel instead of jumping it to the pointer.
        /// </summary>
        private float leftPanelDragDelta = 0f;
        private float rightPanelDragDelta = 0f;
        private bool cursorIsOverSplitter = false;

        public RectTransform LeftPanel => (RectTransform) GetValue(LeftPanelProperty);
        public RectTransform CenterPanel => (RectTransform) GetValue(CenterPanelProperty);
        public RectTransform RightPanel => (RectTransform) GetValue(RightPanelProperty);

        public bool EnableLeftPanel => (bool) GetValue(EnableLeftPanelProperty);

        public bool ActiveLeftPanel
        {
            get => (bool) GetValue(ActiveLeftPanelProperty);
            set => SetValue(ActiveLeftPanelProperty, value);
        }
        public bool ActiveRightPanel
        {
            get => (bool) GetValue(ActiveRightPanelProperty);
            set => SetValue(ActiveRightPanelProperty, value);
        }

        /// <summary>
        /// FlexibleWidth 0 keeps the side columns at their preferred width inside the layout group,
        /// so Resize changes a column only through PreferredWidth.
        /// </summary>
        private readonly LayoutElement
            leftPanelLayoutElement = new LayoutElement(),
            rightPanelLayoutElement = new LayoutElement();

        /// <summary>
        /// Both splitters sit at X anchor 0 of their parent: the left one at the left edge of the
        /// center container, the right one at the left edge of the right container, which is the
        /// boundary each one resizes.
        /// </summary>
        private readonly Splitter
            leftSplitter = new Splitter
            {
                X = new Sized
                {
                    Anchor = 0.0f,
                    SizeDelta = Style.SplitterSize,
                },
                Y = new Stretch(),
            },
            rightSplitter = new Splitter
            {
                X = new Sized
                {
                    Anchor = 0.0f,
                    SizeDelta = Style.SplitterSize
                },
                Y = new Stretch()
            };

        /// <summary>
        /// One-unit lines at the center container's left and right edges, each offset half a unit
        /// inward by AnchoredPosition.
        /// </summary>
        private readonly RectTransform
            leftBorder = new RectTransform
            {
                X = new Sized
                {
                    Anchor = 0.0f,
                    SizeDelta = 1.0f,
                    AnchoredPosition = 0.5f
                },
                Y = new Stretch()
            },
            rightBorder = new RectTransform
            {
                X = new Sized
                {
                    Anchor = 1.0f,
                    SizeDelta = 1.0f,
                    AnchoredPosition = -0.5f
                },
                Y = new Stretch()
            };

        public Panel()
        {
            leftBorder.Add(new Border { [Mux.Markup.Image.ColorProperty] = ViewModelBase.CreateColorBinding("BlackFade20") });
            rightBorder.Add(new Border { [Mux.Markup.Image.ColorProperty] = ViewModelBase.CreateColorBinding("BlackFade20") });

            leftPanelLayoutElement.FlexibleWidth = 0.0f;
            leftPanelLayoutElement.PreferredWidth = MinWidth;

            rightPanelLayoutElement.FlexibleWidth = 0.0f;
            rightPanelLayoutElement.PreferredWidth = MinWidth;

            leftSplitter.BeginDrag += OnBeginLeftSplitterDrag;
            leftSplitter.Drag += OnLeftSplitterDrag;

            rightSplitter.BeginDrag += OnBeginRightSplitterDrag;
            rightSplitter.Drag += OnRightSplitterDrag;

            // The read-only keys let only this class set the columns, and the columns must exist
            // before the Add calls below use them.
            SetValue(LeftPanelPropertyKey, new RectTransform());
            SetValue(CenterPanelPropertyKey, new RectTransform());
            SetValue(RightPanelPropertyKey, new RectTransform());

            LeftPanel.Add(leftPanelLayoutElement);

            CenterPanel.X = new Stretch();
            CenterPanel.Y = new Stretch();
            RightPanel.X = new Stretch();
            RightPanel.Y = new Stretch();

            // The layout group goes in first; the children after it form the row from left to
            // right. With ChildForceExpandWidth off, only the center container's FlexibleWidth of
            // 1 absorbs the extra width.
            Add(new HorizontalLayoutGroup { ChildForceExpandWidth = false });

            Add(LeftPanel);

            Add(new RectTransform
            {
                new LayoutElement { FlexibleWidth = 1.0f },
                CenterPanel,
                leftBorder,
                rightBorder,
                leftSplitter
            });

            rightPanelContainer = new RectTransform();

            rightPanelContainer.Add(rightPanelLayoutElement);
            rightPanelContainer.Add(RightPanel);
            rightPanelContainer.Add(rightSplitter);

            Add(rightPanelContainer);
        }

        /// <summary>
        /// Applies the current flag values to the child objects. EnableLeftPanel has no change
        /// callback, so this is the only place it takes effect; when false it hides the left column
        /// and its splitter.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            if (!EnableLeftPanel)
            {
                leftSplitter.ActiveSelf = false;
                LeftPanel.ActiveSelf = false;
            }

            if (!ActiveLeftPanel)
            {
                LeftPanel.ActiveSelf = false;
                leftSplitter.ActiveSelf = false;
                leftBorder.ActiveSelf = false;
            }

            if (!ActiveRightPanel)
            {
                rightPanelContainer.ActiveSelf = false;
            }
        }

        /// <summary>
        /// Example: a preferred width of 300 and the pointer at local X 310 give a delta of -10;
        /// moving the pointer to 350 then resizes the left column to 340.
        /// </summary>
        private void OnBeginLeftSplitterDrag(BaseEventData data)
        {
            float pointerLocalPositionX = TransformUtil.CalculateEventPositionLocalX(Body, data);

            leftPanelDragDelta = leftPanelLayoutElement.PreferredWidth - pointerLocalPositionX;
        }

        private void OnLeftSplitterDrag(BaseEventData data)
        {
            float pointerLocalPositionX = TransformUtil.CalculateEventPositionLocalX(Body, data);

            Resize(leftPanelDragDelta + pointerLocalPositionX, leftPanelLayoutElement, rightPanelLayoutElement);
        }

        /// <summary>
        /// The right column grows as the pointer moves left, so the pointer X is added here and
        /// subtracted while dragging. Example: width 300 with the pointer at 900 gives 1200; at 850
        /// the target becomes 350.
        /// </summary>
        private void OnBeginRightSplitterDrag(BaseEventData data)
        {
            float pointerLocalPositionX = TransformUtil.CalculateEventPositionLocalX(Body, data);

            rightPanelDragDelta = rightPanelLayoutElement.PreferredWidth + pointerLocalPositionX;
        }

        private void OnRightSplitterDrag(BaseEventData data)
        {
            float pointerLocalPositionX = TransformUtil.CalculateEventPositionLocalX(Body, data);

            Resize(rightPanelDragDelta - pointerLocalPositionX, rightPanelLayoutElement, leftPanelLayoutElement);
        }

        /// <summary>
        /// Clamps the dragged column to at least MinWidth and reserves MinWidth for the center.
        /// Normal case: body 1200 and target 400 leave 504, so an other column wider than 504 is
        /// cut to 504 and the center keeps its 296.
        /// </summary>
        private void Resize(float targetWidth, LayoutElement target, LayoutElement other)
        {
            targetWidth = Mathf.Max(targetWidth, MinWidth);

            float remainingWidth = Body.rect.width - MinWidth - targetWidth;

            // If there isn't room for three minimum widths, the target takes everything except the
            // center's MinWidth and the other panel's, which is capped at MinWidth. Example: body
            // 1000 gives the target 408 and leaves 296 each.
            if (remainingWidth < MinWidth)
            {
                remainingWidth = MinWidth;
                target.PreferredWidth = Body.rect.width - MinWidth - MinWidth;
            }
            else
            {
                target.PreferredWidth = targetWidth;
            }

            if (remainingWidth < other.PreferredWidth)
            {
                other.PreferredWidth = remainingWidth;
            }
        }

        /// <summary>
        /// SetValue through these keys works only inside this class; the public properties below
        /// expose the values for reading and binding.
        /// </summary>
        private static readonly BindablePropertyKey
            LeftPanelPropertyKey =
                BindableProperty.CreateReadOnly(nameof(LeftPanel), typeof(RectTransform), typeof(Panel), null),
            CenterPanelPropertyKey =
                BindableProperty.CreateReadOnly(nameof(CenterPanel), typeof(RectTransform), typeof(Panel), null),
            RightPanelPropertyKey =
                BindableProperty.CreateReadOnly(nameof(RightPanel), typeof(RectTransform), typeof(Panel), null);

        /// <summary>
        /// Both Active flags default to true and update their child objects whenever they change.
        /// EnableLeftPanel also defaults to true but is read only in AwakeInMainThread.
        /// </summary>
        public static readonly BindableProperty
            LeftPanelProperty = LeftPanelPropertyKey.BindableProperty,
            CenterPanelProperty = CenterPanelPropertyKey.BindableProperty,
            RightPanelProperty = RightPanelPropertyKey.BindableProperty,
            ActiveLeftPanelProperty = BindableProperty.Create(
                nameof(ActiveLeftPanel), typeof(bool), typeof(Panel), true, BindingMode.OneWay, propertyChanged:
                (bindable, value, newValue) =>
                {
                    ((Panel) bindable).LeftPanel.ActiveSelf = (bool) newValue;
                    ((Panel) bindable).leftSplitter.ActiveSelf = (bool) newValue;
                    ((Panel) bindable).leftBorder.ActiveSelf = (bool) newValue;
                }),
            ActiveRightPanelProperty = BindableProperty.Create(
                nameof(ActiveRightPanel), typeof(bool), typeof(Panel), true, BindingMode.OneWay, propertyChanged:
                (bindable, value, newValue) => { ((Panel) bindable).rightPanelContainer.ActiveSelf = (bool) newValue; }),
            EnableLeftPanelProperty = BindableProperty.Create(
                nameof(EnableLeftPanel), typeof(bool), typeof(Panel), true, BindingMode.OneWay);
    }
}
