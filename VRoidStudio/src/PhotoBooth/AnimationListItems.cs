/*
 * Holds display data for the entries of two animation lists. Each item looks up its
 * TranslatedDisplayName in MessagesMap.Current when it is constructed. ModelAnimationListItem also
 * carries thumbnail capture settings and a sprite that SetThumbnail sets later. Its IsSelected
 * flag is kept in step with its AnimationsViewModel: selecting an item makes it the view model's
 * SelectedAnimation, and the currently selected item cannot be switched off through its own flag.
 */
using UnityEngine;
using MilaBex.UI;
using VRoidStudio.Application;

namespace VRoidStudio.PhotoBooth
{
    class HandAnimationListItem
    {
        private string displayName;
        public string TranslatedDisplayName { get; private set; }
        public string TriggerName { get; private set; }

        /// <summary>
        /// The raw displayName is kept as the lookup key, and TranslatedDisplayName is filled from
        /// it before the constructor returns.
        /// </summary>
        public HandAnimationListItem(string givenDisplayName, string triggerName)
        {
            this.displayName = givenDisplayName;
            this.TriggerName = triggerName;
            UpdateTranslatedDisplayName();
        }

        void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MessagesMap.Current[displayName];
        }
    }

    class ModelAnimationListItem : ViewModelBase
    {
        private string displayName;
        public string TranslatedDisplayName { get; private set; }
        public string AnimationName { get; private set; }
        public Sprite Thumbnail { get; private set; }
        public float ThumbnailTiming { get; private set; }
        public Vector3 ThumbnailOffset { get; private set; }
        public Vector3? ThumbnailLookAtPosition { get; private set; }
        public Color ImageColor { get; private set; }

        private AnimationsViewModel _animationsViewModel;
        private RectTransform _listItemRectTransform;
        public RectTransform ListItemRectTransform
        {
            get { return _listItemRectTransform; }
            set { _listItemRectTransform = value; OnPropertyChanged("ListItemRectTransform"); }
        }

        /// <summary>
        /// A missing thumbnailOffset becomes Vector3.zero, while a missing look-at position stays
        /// null. ImageColor starts as Color.clear, so the image stays invisible until SetThumbnail
        /// gets a texture.
        /// </summary>
        public ModelAnimationListItem(
            string givenDisplayName,
            string animationName,
            AnimationsViewModel animationsViewModel,
            BindableResources resources,
            float thumbnailTiming = 0.5f,
            Vector3? thumbnailOffset = null,
            Vector3? thumbnailLookAtPosition = null)
            : base(resources)
        {
            this.displayName = givenDisplayName;
            this.AnimationName = animationName;
            this.TranslatedDisplayName = MessagesMap.Current[displayName];
            this._animationsViewModel = animationsViewModel;

            if (!thumbnailOffset.HasValue)
            {
                thumbnailOffset = Vector3.zero;
            }

            this.ThumbnailTiming = thumbnailTiming;
            this.ThumbnailOffset = thumbnailOffset.Value;
            this.ThumbnailLookAtPosition = thumbnailLookAtPosition;

            this.ImageColor = Color.clear;
        }

        /// <summary>
        /// A null texture clears the sprite and makes the image transparent again. Any other
        /// texture is turned into a sprite covering the whole texture, and ImageColor becomes white
        /// so the image shows.
        /// </summary>
        public void SetThumbnail(Texture texture)
        {
            if (texture == null)
            {
                Thumbnail = null;
                ImageColor = Color.clear;
                return;
            }

            // The pivot is Vector2.one * 0.5f, which puts it at the centre of the sprite, (0.5,
            // 0.5).
            Thumbnail = Sprite.Create(
                texture as Texture2D,
                new Rect(0, 0, texture.width, texture.height),
                Vector2.one * 0.5f);

            this.ImageColor = Colors.White;
            OnPropertyChanged("Thumbnail");
            OnPropertyChanged("ImageColor");
        }

        bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            // Writes are ignored while no view model is attached. A request to turn off the item
            // that is the view model's SelectedAnimation is refused: the flag is forced back to
            // true and the change is still raised, so a bound toggle redraws as on.
            set
            {
                if (_animationsViewModel == null) return;

                if (!value && _animationsViewModel.SelectedAnimation == this)
                {
                    _isSelected = true;
                    OnPropertyChanged("IsSelected");
                    return;
                }

                _isSelected = value;
                // Selecting goes through the view model's SelectedAnimation setter, which clears
                // IsSelected on the other items in its list. Those calls take the plain false
                // path, because SelectedAnimation no longer points at them.
                if (_isSelected)
                {
                    _animationsViewModel.SelectedAnimation = this;
                }

                OnPropertyChanged("IsSelected");
            }
        }
    }
}
