/*
 * Lets a node pick a shared hair material or inherit its parent's, and keeps a list of nodes, one
 * for every shared material. Selection storage sits behind delegates: the getter gives the node's
 * own material path or null, the parent getter gives the inherited path, and the setter writes an
 * override. On construction and on every base content update, the node list is reconciled with the
 * paths from the all-materials getter. Nodes whose path matches are reused and new ones are
 * created for the rest. Once the validator fails, the next update unregisters the listener.
 * Creating and duplicating materials are handed to the supplied actions.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class OverridingMaterialParameterViewModel : OverridingParameterViewModelBase, IMaterialParameterViewModel, IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly DesignEditor.ViewModel _designEditor;

        private readonly Func<SharedHairMaterialPath> _getter;
        private readonly Func<SharedHairMaterialPath> _parentGetter;
        private readonly Action<SharedHairMaterialPath> _setter;

        private readonly Func<SharedHairMaterialPath[]> _allGetter;
        private readonly Action _creator;
        private readonly Action<SharedHairMaterialPath> _duplicator;

        /// <summary>
        /// Mutable backing list, changed only by UpdateMaterialNodes; the view exposes it
        /// read-only.
        /// </summary>
        private ObservableCollection<MaterialNodeViewModel> _materialNodes;
        private ReadOnlyObservableCollection<MaterialNodeViewModel> _materialNodesView;
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Raising the dictionary lets bound color labels re-read their text after a language
            // change.
            OnPropertyChanged(nameof(CommonColorDictionary));
        }

        public SuffixDictionary CommonColorDictionary { get; } = new SuffixDictionary("Common.Color");
        public GlobalBus GlobalBus { get; }
        public CurrentFileViewModel CurrentFileViewModel { get; }

        /// <summary>
        /// A single read-only wrapper is created on first read and reused, viewing the node
        /// collection.
        /// </summary>
        public ReadOnlyObservableCollection<MaterialNodeViewModel> MaterialNodes => _materialNodesView ?? (_materialNodesView = new ReadOnlyObservableCollection<MaterialNodeViewModel>(_materialNodes));

        public MaterialNodeViewModel ParentMaterial
        {
            get
            {
                var materialPath = _parentGetter();
                // Searches the current nodes for the inherited path and gives null if no node
                // carries it.
                return MaterialNodes.FirstOrDefault(m => m.MaterialPath.Equals(materialPath));
            }
        }

        public MaterialNodeViewModel SelectedMaterial
        {
            get
            {
                if (!validator()) return null;
                var materialPath = _getter();
                // Looks up the override path among the nodes, so the result is null when no node
                // carries it.
                return MaterialNodes.FirstOrDefault(m => m.MaterialPath.Equals(materialPath));
            }
            set
            {
                if (!validator()) return;
                // Selecting nothing clears the override, but only when one exists, so repeated
                // clears write nothing.
                if (value == null)
                {
                    if (_getter() != null)
                    {
                        _setter(null);
                        OnPropertyChanged(nameof(SelectedMaterial));
                    }
                }
                else
                {
                    // Writes and notifies only when the chosen path differs from the current
                    // override.
                    if (!value.MaterialPath.Equals(_getter()))
                    {
                        _setter(value.MaterialPath);
                        OnPropertyChanged(nameof(SelectedMaterial));
                    }
                }
            }
        }

        public override bool IsOverriding
        {
            get
            {
                if (!validator()) return false;
                return _getter() != null;
            }
            // Assignments are ignored; an override is set or cleared through SelectedMaterial.
            set { }
        }

        public OverridingMaterialParameterViewModel(BindableResources resources, GlobalBus globalBus, CurrentFileViewModel currentFileViewModel, DesignEditor.ViewModel designEditor, Model hairEditor, string translationKey, Engine.Model engine, Func<bool> validator, Func<SharedHairMaterialPath> getter, Func<SharedHairMaterialPath> parentGetter, Func<SharedHairMaterialPath[]> allGetter, Action<SharedHairMaterialPath> setter, Action creator, Action<SharedHairMaterialPath> duplicator) : base(resources, translationKey, validator)
        {
            GlobalBus = globalBus;
            CurrentFileViewModel = currentFileViewModel;
            _designEditor = designEditor;
            _engine = engine;
            _designEditor = designEditor;
            _getter = getter;
            _allGetter = allGetter;
            _parentGetter = parentGetter;
            _setter = setter;
            _creator = creator;
            _duplicator = duplicator;
            _materialNodes = new ObservableCollection<MaterialNodeViewModel>();

            // Registers before the first reconcile, and the list is filled here so MaterialNodes
            // has content before any update arrives.
            _engine.AddBaseContentUpdatedEventListener(this);
            UpdateMaterialNodes();
        }

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            // Without a valid target the listener detaches and leaves the node list as it is.
            if (!validator())
            {
                _engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }
            UpdateMaterialNodes();
        }

        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(SelectedMaterial));
            OnPropertyChanged(nameof(ParentMaterial));
            OnPropertyChanged(nameof(IsOverriding));
        }

        public void CreateNewSharedHairMaterial()
        {
            if (!validator()) return;
            _creator();
        }

        public void DuplicateSharedHairMaterial()
        {
            if (!validator()) return;
            // Copies the node's own material when overriding, otherwise the inherited one.
            var original = IsOverriding ? _getter() : _parentGetter();
            _duplicator(original);
        }

        private void UpdateMaterialNodes()
        {
            var target = _materialNodes;
            var source = _allGetter();
            // Matches existing nodes to paths by equality and builds a MaterialNodeViewModel for
            // each path that has no match.
            ObservableCollectionUtil.Apply(target,
                source,
                (t, s) => t.MaterialPath.Equals(s),
                s => new MaterialNodeViewModel(this, _designEditor, _engine, s),
                true);
        }
    }
}
