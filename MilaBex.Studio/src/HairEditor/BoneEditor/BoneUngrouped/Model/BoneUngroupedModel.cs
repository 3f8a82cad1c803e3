/*
 * Keeps a list of hair groups for the hair transferable that the HairEditor model currently points
 * to, with each group cut down to the strands that belong to no bone group. It also keeps a set of
 * selected strands. The list is rebuilt from engine queries at construction, whenever the hair
 * transferable id changes, and when the engine reports a relevant content change for that
 * transferable. Each completed rebuild drops selected strands that are no longer listed, then
 * notifies list listeners before selection listeners. Group-level selection and visibility are
 * derived from the listed strands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model
{
    public sealed class BoneUngroupedModel: 
        ITransferableContentUpdatedEventListener,
        HairEditor.Model.IHairTransferableIdUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly HairEditor.Model _hairEditor;
        
        /// <summary>
        /// Only groups with at least one strand outside the bone groups are added here, and each
        /// group holds only those strands.
        /// </summary>
        private readonly List<HairGroupModel> _hairGroups = new List<HairGroupModel>();
        public IEnumerable<HairGroupModel> HairGroups => _hairGroups;
        
        /// <summary>
        /// Strands not listed in any group are refused by SetIsHairStrandSelectedAux and pruned by
        /// UpdateList.
        /// </summary>
        private readonly HashSet<IHairStrandPath> _selectedHairStrands = new HashSet<IHairStrandPath>();
        public IEnumerable<IHairStrandPath> SelectedHairStrands => _selectedHairStrands;
        public int SelectionCount => _selectedHairStrands.Count;

        private EventListenerCollection<IBoneUngroupedListUpdatedListener> _listUpdatedListeners = new EventListenerCollection<IBoneUngroupedListUpdatedListener>();
        private EventListenerCollection<IBoneUngroupedSelectionUpdatedListener> _selectionUpdatedListeners = new EventListenerCollection<IBoneUngroupedSelectionUpdatedListener>();
        
        public BoneUngroupedModel(Engine.Model engine, HairEditor.Model hairEditor)
        {
            _engine = engine;
            _hairEditor = hairEditor;
            
            _engine.AddTransferableContentUpdatedEventListener(this);
            _hairEditor.AddHairTransferableIdUpdatedEventListener(this);
            
            UpdateList();
        }
        
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (_hairEditor.TransferableId != transferableId)
            {
                return;
            }
            // Other content types, such as Model or HairGroupAttributes, leave the list as it is.
            switch (type)
            {
                case TransferableContentType.Anything:
                case TransferableContentType.HairStrand:
                case TransferableContentType.BoneGroupAttributes:
                case TransferableContentType.HairGroupChildren:
                case TransferableContentType.HairStrandAttributes:
                    UpdateList();
                    break;
            }
        }

        public void OnHairTransferableIdUpdated()
        {
            UpdateList();
        }
        
        private void UpdateList()
        {
            // Clearing first means a null transferable id leaves an empty list. The early return
            // for that case also skips selection pruning and both notifications.
            _hairGroups.Clear();
            if(_hairEditor.TransferableId == null)
            {
                Debug.LogWarning("Selected TransferableId is null");
                return;
            }
            var allHairGroups = _engine.Context.ExecuteSyncQuery(new GetHairGroupListQuery(_hairEditor.TransferableId));
            var hairStrandsBelongToBoneGroup = new HashSet<IHairStrandPath>(_engine.Context.ExecuteSyncQuery(new GetHairStrandsBelongToBoneGroupQuery(_hairEditor.TransferableId)));
            var hairStrandsDisplayedInUngroupedList = new HashSet<IHairStrandPath>();
            // Example: a group with strands s1, s2 and s3, where s2 belongs to a bone group,
            // yields a HairGroupModel holding s1 and s3. A group whose strands all belong to bone
            // groups is not added.
            foreach (var hairGroup in allHairGroups)
            {
                var children = _engine.Context
                    .ExecuteSyncQuery(new GetHairGroupChildrenQuery(hairGroup))
                    .Where(hairStrand => !hairStrandsBelongToBoneGroup.Contains(hairStrand));
                foreach (var hairStrandPath in children)
                {
                    hairStrandsDisplayedInUngroupedList.Add(hairStrandPath);
                }

                if (children.Count() != 0) _hairGroups.Add(new HairGroupModel(hairGroup, children));
            }

            // Iterates over a copy, because removing from the HashSet while enumerating it would
            // throw.
            foreach (var hairStrandPath in _selectedHairStrands.ToArray())
            {
                if (!hairStrandsDisplayedInUngroupedList.Contains(hairStrandPath))
                {
                    _selectedHairStrands.Remove(hairStrandPath);
                }
            }
            // List listeners run before selection listeners, so handlers of the selection update
            // see the rebuilt list.
            _listUpdatedListeners.ForEachSafe(listener => listener.OnListUpdated());
            _selectionUpdatedListeners.ForEachSafe(listener => listener.OnSelectionUpdated());
        }

        public void AddListUpdatedListener(IBoneUngroupedListUpdatedListener listener)
        {
            _listUpdatedListeners.Add(listener);
        }
        
        public void AddSelectionUpdatedListener(IBoneUngroupedSelectionUpdatedListener listener)
        {
            _selectionUpdatedListeners.Add(listener);
        }

        public void RemoveListUpdatedListener(IBoneUngroupedListUpdatedListener listener)
        {
            _listUpdatedListeners.Remove(listener);
        }
        
        public void RemoveSelectionUpdatedListener(IBoneUngroupedSelectionUpdatedListener listener)
        {
            _selectionUpdatedListeners.Remove(listener);
        }

        /// <summary>
        /// Returns an empty array for a group not in the list, such as one whose strands all belong
        /// to bone groups.
        /// </summary>
        internal IEnumerable<IHairStrandPath> GetHairStrands(IHairGroupPath hairGroupPath)
        {
            var firstOrDefault = _hairGroups.FirstOrDefault(g => Equals(g.hairGroupPath, hairGroupPath));
            if (firstOrDefault == null) return new IHairStrandPath[]{};
            return firstOrDefault.HairStrands;
        }

        public void ClearSelection()
        {
            _selectedHairStrands.Clear();
            _selectionUpdatedListeners.ForEachSafe(listener => listener.OnSelectionUpdated());
        }

        public bool GetIsHairStrandSelected(IHairStrandPath hairStrandPath)
        {
            return _selectedHairStrands.Contains(hairStrandPath);
        }

        public void SetIsHairStrandSelected(IHairStrandPath hairStrandPath, bool value)
        {
            SetIsHairStrandSelectedAux(hairStrandPath, value);
            _selectionUpdatedListeners.ForEachSafe(listener => listener.OnSelectionUpdated());
        }

        /// <summary>
        /// This method sends no notification, so SetIsHairGroupSelected can change several strands
        /// and notify once. Strands not listed in any group are ignored, both when selecting and
        /// when deselecting.
        /// </summary>
        private void SetIsHairStrandSelectedAux(IHairStrandPath hairStrandPath, bool value)
        {
            if (!_hairGroups.Any(g => g.HairStrands.Contains(hairStrandPath)))
            {
                return; // selected hair strand is not shown in the list. it must belong to the bone group
            }
            if (value)
            {
                _selectedHairStrands.Add(hairStrandPath);
            }
            else
            {
                _selectedHairStrands.Remove(hairStrandPath);
            }
        }

        /// <summary>
        /// A group counts as selected only when each of its listed strands is selected. A group not
        /// in the list reads as unselected.
        /// </summary>
        public bool GetIsHairGroupSelected(IHairGroupPath hairGroupPath)
        {
            var firstHairGroupModelOrDefault = _hairGroups.FirstOrDefault(g => Equals(g.hairGroupPath, hairGroupPath));
            if (firstHairGroupModelOrDefault == null) return false;
            return firstHairGroupModelOrDefault.HairStrands.All(GetIsHairStrandSelected);
        }

        public void SetIsHairGroupSelected(IHairGroupPath hairGroupPath, bool value)
        {
            var firstHairGroupModelOrDefault = _hairGroups.FirstOrDefault(g => Equals(g.hairGroupPath, hairGroupPath));
            if (firstHairGroupModelOrDefault == null) return;
            foreach (var hairStrand in firstHairGroupModelOrDefault.HairStrands)
            {
                SetIsHairStrandSelectedAux(hairStrand, value);
            }
            _selectionUpdatedListeners.ForEachSafe(listener => listener.OnSelectionUpdated());
        }

        public IEnumerable<IHairStrandPath> GetHairStrandsInHairGroup(IHairGroupPath hairGroupPath)
        {
            var hairGroupModelOrDefault = _hairGroups.FirstOrDefault(g => Equals(g.hairGroupPath, hairGroupPath));
            if (hairGroupModelOrDefault == null) return new IHairStrandPath[]{};
            return hairGroupModelOrDefault.HairStrands;
        }

        /// <summary>
        /// A group counts as visible when any of its listed strands is visible, and the queries
        /// stop at the first visible one. A group not in the list reads as hidden, and strands that
        /// belong to bone groups are not consulted.
        /// </summary>
        public bool GetHairGroupIsVisible(IHairGroupPath hairGroupPath)
        {
            return GetHairStrandsInHairGroup(hairGroupPath).Any(
                s =>
                {
                    return _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(s));   
                }
            );
        }
        
        /// <summary>
        /// Sends a single command covering only the listed strands, so strands that belong to bone
        /// groups keep their visibility. A group not in the list yields a command over an empty
        /// sequence.
        /// </summary>
        public void SetHairGroupIsVisible(IHairGroupPath hairGroupPath, bool value)
        {
            var hairStrands = GetHairStrandsInHairGroup(hairGroupPath);
            _engine.Context.ExecuteSyncCommand(
                new CyveZo.Editing.History.Command.SetHairStrandIsVisibleCommand(hairStrands, value)
            );
        }
    }
}
