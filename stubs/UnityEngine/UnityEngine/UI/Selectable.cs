// Stand-in for the Unity engine's Selectable with ColorBlock, Navigation and SpriteState
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [System.Serializable]
    public struct ColorBlock : System.IEquatable<ColorBlock>
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color selectedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = new Color32(255, 255, 255, 255),
            highlightedColor = new Color32(245, 245, 245, 255),
            pressedColor = new Color32(200, 200, 200, 255),
            selectedColor = new Color32(245, 245, 245, 255),
            disabledColor = new Color32(200, 200, 200, 128),
            colorMultiplier = 1f,
            fadeDuration = 0.1f,
        };
        public bool Equals(ColorBlock o) => normalColor == o.normalColor && highlightedColor == o.highlightedColor && pressedColor == o.pressedColor
            && selectedColor == o.selectedColor && disabledColor == o.disabledColor && colorMultiplier == o.colorMultiplier && fadeDuration == o.fadeDuration;
        public override bool Equals(object obj) => obj is ColorBlock o && Equals(o);
        public override int GetHashCode() => normalColor.GetHashCode() ^ pressedColor.GetHashCode() ^ disabledColor.GetHashCode();
    }

    [System.Serializable]
    public struct Navigation : System.IEquatable<Navigation>
    {
        [System.Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
        public static Navigation defaultNavigation => new Navigation { mode = Mode.Automatic };
        public bool Equals(Navigation o) => mode == o.mode && selectOnUp == o.selectOnUp && selectOnDown == o.selectOnDown && selectOnLeft == o.selectOnLeft && selectOnRight == o.selectOnRight;
        public override bool Equals(object obj) => obj is Navigation o && Equals(o);
        public override int GetHashCode() => (int)mode;
    }

    [System.Serializable]
    public struct SpriteState : System.IEquatable<SpriteState>
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite selectedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
        public bool Equals(SpriteState o) => highlightedSprite == o.highlightedSprite && pressedSprite == o.pressedSprite && selectedSprite == o.selectedSprite && disabledSprite == o.disabledSprite;
        public override bool Equals(object obj) => obj is SpriteState o && Equals(o);
        public override int GetHashCode() => 0;
    }

    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        private static readonly List<Selectable> s_Selectables = new List<Selectable>();

        [SerializeField] private Navigation _navigation = Navigation.defaultNavigation;
        [SerializeField] private Transition _transition = Transition.ColorTint;
        [SerializeField] private ColorBlock _colors = ColorBlock.defaultColorBlock;
        [SerializeField] private SpriteState _spriteState;
        [SerializeField] private bool _interactable = true;
        [SerializeField] private Graphic _targetGraphic;
        private bool isPointerInside, isPointerDown, hasSelection;

        public Navigation navigation { get => _navigation; set { _navigation = value; OnSetProperty(); } }
        public ColorBlock colors { get => _colors; set { _colors = value; OnSetProperty(); } }
        public Graphic targetGraphic { get => _targetGraphic; set { _targetGraphic = value; OnSetProperty(); } }
        public bool interactable
        {
            get => _interactable;
            set
            {
                if (_interactable == value) return;
                _interactable = value;
                if (!_interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                    EventSystem.current.SetSelectedGameObject(null);
                OnSetProperty();
            }
        }
        public Image image { get => _targetGraphic as Image; set => targetGraphic = value; }

        protected SelectionState currentSelectionState =>
            !IsInteractable() ? SelectionState.Disabled : isPointerDown ? SelectionState.Pressed : hasSelection ? SelectionState.Selected : isPointerInside ? SelectionState.Highlighted : SelectionState.Normal;

        public virtual bool IsInteractable() => _interactable && CanvasGroup.AllowsInteraction(gameObject);

        protected override void Awake() { base.Awake(); if (_targetGraphic == null) _targetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable()
        {
            base.OnEnable();
            s_Selectables.Add(this);
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) hasSelection = true;
            isPointerDown = false;
            DoStateTransition(currentSelectionState, true);
        }
        protected override void OnDisable() { s_Selectables.Remove(this); InstantClearState(); base.OnDisable(); }
        protected override void OnCanvasGroupChanged() => OnSetProperty();

        private void OnSetProperty() { if (gameObject != null && IsActive()) DoStateTransition(currentSelectionState, false); }

        /// <summary>
        /// Transition.Animation clears nothing here, unlike Unity, which fires the normal trigger
        /// on the Animator when clearing state.
        /// </summary>
        protected virtual void InstantClearState()
        {
            isPointerInside = isPointerDown = hasSelection = false;
            if (_transition == Transition.ColorTint) StartColorTween(Color.white, true);
            else if (_transition == Transition.SpriteSwap && image != null) image.overrideSprite = null;
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (!gameObject.activeInHierarchy) return;
            Color tint;
            Sprite sprite;
            switch (state)
            {
                case SelectionState.Highlighted: tint = _colors.highlightedColor; sprite = _spriteState.highlightedSprite; break;
                case SelectionState.Pressed: tint = _colors.pressedColor; sprite = _spriteState.pressedSprite; break;
                case SelectionState.Selected: tint = _colors.selectedColor; sprite = _spriteState.selectedSprite; break;
                case SelectionState.Disabled: tint = _colors.disabledColor; sprite = _spriteState.disabledSprite; break;
                default: tint = _colors.normalColor; sprite = null; break;
            }
            // With Transition.Animation this stub changes nothing for any state, unlike Unity,
            // which sets the Animator trigger that matches the state (normal, highlighted,
            // pressed, selected or disabled).
            if (_transition == Transition.ColorTint) StartColorTween(tint * _colors.colorMultiplier, instant);
            else if (_transition == Transition.SpriteSwap && image != null) image.overrideSprite = sprite;
        }

        private void StartColorTween(Color target, bool instant) => _targetGraphic?.CrossFadeColor(target, instant ? 0f : _colors.fadeDuration, true, true);

        private void Evaluate() => DoStateTransition(currentSelectionState, false);

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            Evaluate();
        }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; Evaluate(); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; Evaluate(); }

        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }
}
