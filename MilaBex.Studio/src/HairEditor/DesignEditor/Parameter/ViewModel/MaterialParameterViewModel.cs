/*
 * Lets the user pick a shared hair material from a list. The node list is filled from the
 * all-paths getter at construction and again on each engine base-content update, and the selection
 * is matched by MaterialPath against the getter's value. It registers itself as an engine listener
 * in the constructor and removes itself on the first update after the validator fails. The create
 * and duplicate commands forward to caller actions, also guarded by the validator.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class MaterialParameterViewModel :
        ParameterViewModelBase,
        IMaterialParameterViewModel,
        Engine.IBaseContentUpdatedEventListener
    {
        #region Properties

        private readonly Engine.Model _engine;
        private readonly DesignEditor.ViewModel _designEditor;

        public GlobalBus GlobalBus { get; }
        public CurrentFileViewModel CurrentFileViewModel { get; }

        private readonly Func<SharedHairMaterialPath> _getter;
        private readonly Action<SharedHairMaterialPath> _setter;
        private readonly Func<SharedHairMaterialPath[]> _allGetter;

        private readonly Action _creator;
        private readonly Action<SharedHairMaterialPath> _duplicator;

        /// <summary>
        /// This is the backing list for MaterialNodes, and it must exist before UpdateMaterialNodes
        /// runs.
        /// </summary>
        private ObservableCollection<MaterialNodeViewModel> _materialNodes;
        private ReadOnlyObservableCollection<MaterialNodeViewModel> _materialNodesView;

        /// <summary>
        /// A single read-only view wraps the backing list, so every read sees the same
        /// changes.
        /// </summary>
        public ReadOnlyObservableCollection<MaterialNodeViewModel> MaterialNodes => _materialNodesView ?? (_materialNodesView = new ReadOnlyObservableCollection<MaterialNodeViewModel>(_materialNodes));

        /// <summary>
        /// This parameter has no parent material node, so this is always null.
        /// </summary>
        public MaterialNodeViewModel ParentMaterial => null;

        public MaterialNodeViewModel SelectedMaterial
        {
            get
            {
                if (!validator()) return null;

                var materialPath = _getter();
                // Returns the first node whose path equals the getter's path, or null if no node
                // matches.
                return MaterialNodes.FirstOrDefault(m => m.MaterialPath.Equals(materialPath));
            }

            set
            {
                // A null value is ignored, so a view clearing its selection does not change the
                // stored path.
                if (value == null) return;
                if (!validator()) return;
                // The check compares against the getter rather than SelectedMaterial, so it still
                // works when the current path has no node.
                if (value.MaterialPath.Equals(_getter())) return;
                _setter(value.MaterialPath);
                OnPropertyChanged(nameof(SelectedMaterial));
            }
        }

        /// <summary>
        /// Its change is raised on each language update so bound color texts read it again.
        /// </summary>
        public SuffixDictionary CommonColorDictionary { get; } = new SuffixDictionary("Common.Color");

        #endregion

        #region Constructors

        public MaterialParameterViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            HairEditor.Model hairEditor,
            string translationKey,
            Engine.Model engine,
            Func<bool> validator,
            Func<SharedHairMaterialPath> getter,
            Action<SharedHairMaterialPath> setter,
            Func<SharedHairMaterialPath[]> allGetter,
            Action creator,
            Action<SharedHairMaterialPath> duplicator) : base(resources, translationKey, validator)
        {
            GlobalBus = globalBus;
            CurrentFileViewModel = currentFileViewModel;

            _engine = engine;
            _designEditor = designEditor;
            _getter = getter;
            _setter = setter;
            _allGetter = allGetter;
            _creator = creator;
            _duplicator = duplicator;

            // The list is created before the listener registration and the first fill, because
            // both lead to UpdateMaterialNodes.
            _materialNodes = new ObservableCollection<MaterialNodeViewModel>();

            // The listener is registered, and then the list is filled once so it is populated
            // without waiting for an engine update.
            _engine.AddBaseContentUpdatedEventListener(this);
            UpdateMaterialNodes();
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CommonColorDictionary));
        }

        #endregion

        #region Updates

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            // Once the validator fails, the listener removes itself and the list is no longer
            // refreshed; nothing here registers it again.
            if (!validator())
            {
                _engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }

            UpdateMaterialNodes();
        }
        
        public override void NotifyUpdated() => OnPropertyChanged(nameof(SelectedMaterial));

        #endregion

        #region Commands

        public void CreateNewSharedHairMaterial()
        {
            if (!validator()) return;
            _creator();
        }

        public void DuplicateSharedHairMaterial()
        {
            if (!validator()) return;
            // Passes the path the getter currently returns.
            _duplicator(_getter());
        }

        #endregion

        #region Privates

        private void UpdateMaterialNodes()
        {
            // Apply receives the current paths, a matcher that compares a node's MaterialPath with
            // a path, and a factory that wraps a path in a new MaterialNodeViewModel.
            _materialNodes.Apply(_allGetter(),
                (t, s) => t.MaterialPath.Equals(s),
                s => new MaterialNodeViewModel(this, _designEditor, _engine, s),
                true
            );
        }

        #endregion
    }
}
