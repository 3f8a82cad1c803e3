/*
 * Sub-editor view model for the hair preset screen, which offers no hair guides, pickable hairs or
 * editable strands: each of those properties returns a new empty read-only collection on every
 * read. It keeps the engine, engine view model and hair editor model it is given, and sets
 * Property to a DummyPropertyViewModel. It does nothing when the feature is entered or left. Its
 * three suffix dictionaries are re-announced whenever the language changes.
 */
using System.Collections.ObjectModel;
using Mux;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.PresetEditor
{
    public sealed class ViewModel : SubEditorViewModelBase
    {
        private readonly Engine.Model _engine;
        private readonly Engine.ViewModel _engineViewModel;
        private readonly Model _hairEditor;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            // Raises change notifications for the dictionary properties after the base update, so
            // bindings re-read localized text for the new language.
            OnPropertyChanged(nameof(CommonEditableDictionary));
            OnPropertyChanged(nameof(AvatarEditorCommonToolsDictionary));
            OnPropertyChanged(nameof(Dictionary));
        }

        /// <summary>
        /// Built fresh on each access around a collection that is not kept, so every read yields a
        /// separate empty list.
        /// </summary>
        public override ReadOnlyObservableCollection<HairGuideViewModel> HairGuides =>
            new ReadOnlyObservableCollection<HairGuideViewModel>(new ObservableCollection<HairGuideViewModel>());

        public override ReadOnlyObservableCollection<PickableHairViewModelBase> PickableHairs =>
            new ReadOnlyObservableCollection<PickableHairViewModelBase>(
                new ObservableCollection<PickableHairViewModelBase>());

        public override ReadOnlyObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>
            EditableHairStrands =>
            new ReadOnlyObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>(
                new ObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>());

        public override Skeleton.ViewModel.SkeletonViewModel Skeleton { get; }

        public SuffixDictionary CommonEditableDictionary { get; }
            = new SuffixDictionary("Common.Editable");

        public SuffixDictionary AvatarEditorCommonToolsDictionary { get; }
            = new SuffixDictionary("GUI.AvatarEditor.Common.Tools");

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairEditorViewModel");

        internal ViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            Model hairEditor) : base(resources, globalBus)
        {
            _engine = engine;
            _engineViewModel = engineViewModel;
            _hairEditor = hairEditor;

            Property = new DummyPropertyViewModel(resources);
        }

        /// <summary>
        /// Left empty: entering or leaving the preset feature starts or stops nothing here.
        /// </summary>
        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
