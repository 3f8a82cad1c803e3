/*
 * Represents three reset buttons (position, rotation and scale) as one parameter. Clicks are
 * forwarded to the caller's actions. Each label is looked up in Dictionary by its own translation
 * key, once in the constructor and again on every language change, and is then announced so the
 * view refreshes. The design editor is exposed unchanged for bindings.
 */
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class GizmoResetButtonParameterViewModel : ParameterViewModelBase
    {
        #region Properties
        
        /// <summary>
        /// These are caller-supplied actions, stored once and never replaced.
        /// </summary>
        private readonly System.Action _onResetPositionClick;
        private readonly System.Action _onResetRotateClick;
        private readonly System.Action _onResetScaleClick;

        private readonly DesignEditor.ViewModel _designEditor;
        public DesignEditor.ViewModel DesignEditor => _designEditor;
        
        private readonly string _resetPositionTranslationKey;
        private readonly string _resetRotateTranslationKey;
        private readonly string _resetScaleTranslationKey;

        /// <summary>
        /// These setters are public, but only the language update here raises change notifications
        /// for them; a value set from outside is not announced.
        /// </summary>
        public string ResetPositionDisplayName { get; set; }
        public string ResetRotateDisplayName { get; set; }
        public string ResetScaleDisplayName { get; set; }

        #endregion

        #region Constructors

        public GizmoResetButtonParameterViewModel(
            BindableResources resources,
            string resetPositionTranslationKey,
            string resetRotateTranslationKey,
            string resetScaleTranslationKey,
            System.Func<bool> validator,
            System.Action onResetPositionClick,
            System.Action onResetRotateClick,
            System.Action onResetScaleClick,
            DesignEditor.ViewModel designEditor) : base(resources, "", validator)
        {
            _onResetPositionClick = onResetPositionClick;
            _onResetRotateClick = onResetRotateClick;
            _onResetScaleClick = onResetScaleClick;

            _designEditor = designEditor;

            _resetPositionTranslationKey = resetPositionTranslationKey;
            _resetRotateTranslationKey = resetRotateTranslationKey;
            _resetScaleTranslationKey = resetScaleTranslationKey;

            // The labels are resolved here so they already hold text before the first language
            // change.
            ResetPositionDisplayName = Dictionary[_resetPositionTranslationKey];
            ResetRotateDisplayName = Dictionary[_resetRotateTranslationKey];
            ResetScaleDisplayName = Dictionary[_resetScaleTranslationKey];

        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Dictionary is announced first. The three labels are then read again from it and each
            // is announced, because these auto-properties raise nothing on their own.
            OnPropertyChanged(nameof(Dictionary));
            ResetPositionDisplayName = Dictionary[_resetPositionTranslationKey];
            ResetRotateDisplayName = Dictionary[_resetRotateTranslationKey];
            ResetScaleDisplayName = Dictionary[_resetScaleTranslationKey];

            OnPropertyChanged(nameof(ResetPositionDisplayName));
            OnPropertyChanged(nameof(ResetRotateDisplayName));
            OnPropertyChanged(nameof(ResetScaleDisplayName));
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Each click handler calls its delegate directly, with no validator check.
        /// </summary>
        public void OnResetPositionClick() => _onResetPositionClick();
        
        public void OnResetRotateClick() => _onResetRotateClick();
        
        public void OnResetScaleClick() => _onResetScaleClick();
        
        #endregion
        
        #region Updates

        public override void NotifyUpdated() => OnPropertyChanged(nameof(NotifyUpdated));

        #endregion
    }
}
