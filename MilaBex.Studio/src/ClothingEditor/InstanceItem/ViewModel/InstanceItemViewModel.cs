/*
 * Presents one clothing instance item, a transferable group, for editing: its blend shape sliders,
 * the bone its part origin is attached to, and the origin's world position for a gizmo. The
 * constructor registers for transferable content updates. It then builds the blend shape
 * parameters and reads the current parent bone index and gizmo position from engine queries. Later
 * updates to a transferable in the group's leaf group re-run those two reads. Setting
 * SelectedBoneIndex works the other way and sends a SetPartOriginParentCommand to the engine.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.ClothingEditor.Util;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelConfiguration;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.Util;
using MilaBex.UI;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Common.Unity;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.ClothingEditor.InstanceItem.ViewModel
{
    public sealed class InstanceItemViewModel : ViewModelBase, ITransferableContentUpdatedEventListener
    {
        public string Name => ResourceNameUtil.TransferableGroupResourceNameToDisplayName(transferableGroupInfo.ResourceName);

        public readonly TransferableGroupInfo transferableGroupInfo;

        private readonly Engine.Model _engine;

        private readonly Engine.ViewModel _engineViewModel;

        private readonly IReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]>
            _clothingCombinedBlendshapeParameterModels;

        public List<BoneViewModel> Bones { get; }

        /// <summary>
        /// UpdateSelectedBoneIndex writes this field directly, so syncing from the engine does not
        /// run UpdateParentBone and issue a command.
        /// </summary>
        private int _selectedBoneIndex;

        public int SelectedBoneIndex
        {
            get => _selectedBoneIndex;
            // Stores the index first, then sends the parent bone command. The change notification
            // is raised even when the command is skipped because of a missing avatar or an
            // unmapped bone.
            set
            {
                _selectedBoneIndex = value;
                UpdateParentBone();
                OnPropertyChanged(nameof(SelectedBoneIndex));
            }
        }

        private bool _partOriginPositionGizmoEnabled;

        public ObservableCollection<IParameterViewModel> BlendShapeParameters { get; } =
            new ObservableCollection<IParameterViewModel>();

        public bool PartOriginPositionGizmoEnabled => _partOriginPositionGizmoEnabled;
        
        private Vector3 _partOriginGlobalPosition;

        public Vector3 PartOriginGlobalPosition
        {
            get => _partOriginGlobalPosition;
            set
            {
                _partOriginGlobalPosition = value;
                OnPropertyChanged(nameof(PartOriginGlobalPosition));
            }
        }

        public InstanceItemViewModel(BindableResources resources, Engine.Model engine, Engine.ViewModel engineViewModel,
            List<BoneViewModel> bones, TransferableGroupInfo transferableGroupInfo,
            IReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]>
                clothingCombinedBlendshapeParameterModels)
            : base(resources)
        {
            _engine = engine;
            _engineViewModel = engineViewModel;
            _clothingCombinedBlendshapeParameterModels = clothingCombinedBlendshapeParameterModels;
            Bones = bones;
            this.transferableGroupInfo = transferableGroupInfo;

            // The listener is removed in OnTransferableContentUpdated once the group is no longer
            // valid.
            _engine.AddTransferableContentUpdatedEventListener(this);
            SetupBlendShapes();
            UpdateSelectedBoneIndex();
            UpdatePartOriginPositionGizmo();
        }

        /// <summary>
        /// Rebuilds BlendShapeParameters from the group's blend shapes. Shapes are bucketed by path
        /// kind: all plain paths share one bucket, template paths are bucketed by template path,
        /// and any other path type throws. Within each bucket, the combined parameter models for
        /// the group type pair a positive and a negative shape by edit key into one parameter.
        /// Every shape not used by a pair gets its own parameter.
        /// </summary>
        private void SetupBlendShapes()
        {
            BlendShapeParameters.Clear();
            var query = new GetTransferableGroupBlendShapesQuery(transferableGroupInfo.Id, null);

            foreach (var blendShapes in _engine.Context.ExecuteSyncQuery(query).blendShapes.GroupBy(blendShape =>
            {
                switch (blendShape.path)
                {
                    case BlendShapeTransformPath _:
                        return "-";
                    case TemplateBlendShapeTransformPath templateBlendShapeTransformPath:
                        return templateBlendShapeTransformPath.templatePath.Value;
                    default:
                        throw new InvalidOperationException($"IBlendShapeTransformPath of unknown type: {blendShape.path}");
                }
            }).ToDictionary(g => g.Key, g => g.Select(b => b)).Values)
            {
                // Reset for each bucket, so a pair is formed only from shapes in the same bucket.
                var parameterizedBlendShapes = new HashSet<IBlendShapeTransformPath>();

                if (_clothingCombinedBlendshapeParameterModels.TryGetValue(transferableGroupInfo.Type,
                    out var parameterModels))
                {
                    foreach (var parameterModel in parameterModels)
                    {
                        // Example: shapes with edit keys A+, A- and B, checked against a model
                        // (A+, A-), give one combined parameter and one single parameter for B. If
                        // either key is missing, the model is skipped and both shapes stay single.
                        var positiveBlendShape = blendShapes.FirstOrDefault(b => BlendShapeTransformPathUtil.GetBlendShapeEditKey(b.path) == parameterModel.positiveKey);
                        var negativeBlendShape = blendShapes.FirstOrDefault(b => BlendShapeTransformPathUtil.GetBlendShapeEditKey(b.path) == parameterModel.negativeKey);
                        if (positiveBlendShape == null || negativeBlendShape == null)
                            continue;

                        var presetParameter = new CombinedBlendShapeTransformParameterViewModel(Resources, _engine.Context, transferableGroupInfo.Type, negativeBlendShape.path, positiveBlendShape.path, parameterModel.displayName, parameterModel.translationKey);

                        BlendShapeParameters.Add(presetParameter);
                        parameterizedBlendShapes.Add(positiveBlendShape.path);
                        parameterizedBlendShapes.Add(negativeBlendShape.path);
                    }                    
                }

                foreach (var blendShape in blendShapes)
                {
                    if (parameterizedBlendShapes.Contains(blendShape.path))
                        continue;

                    // The display name is looked up in the current message map by the shape's
                    // localization key.
                    var displayName = MessagesMap.Current[blendShape.name.LocalizationKey];
                    var customParameter = new BlendShapeTransformParameterViewModel(Resources, _engine.Context, transferableGroupInfo.Type, blendShape.path, displayName, blendShape.name.LocalizationKey);
                    BlendShapeParameters.Add(customParameter);
                }
            }
        }

        /// <summary>
        /// Ignores updates for transferables outside this group's leaf group. Once the group is no
        /// longer valid, this view model unsubscribes and stops responding.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(transferableGroupInfo.Id)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            if (_engine.Context.ExecuteSyncQuery(new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupInfo.Id)).Contains(transferableId) == false)
            {
                return;
            }

            UpdateSelectedBoneIndex();
            UpdatePartOriginPositionGizmo();
        }

        private void UpdateSelectedBoneIndex()
        {
            // First throws if the leaf group has no transferables. Only the first transferable's
            // part origin is used.
            var transferableId = _engine.Context.ExecuteSyncQuery(new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupInfo.Id)).First();
            var partOrigin = _engine.Context.ExecuteSyncQuery(new GetPartOriginQuery(transferableId));

            if (partOrigin == null)
            {
                // No part origin maps to index 0.
                _selectedBoneIndex = 0;
            }
            else
            {
                var avatar = _engineViewModel.GetAvatar();
            
                if (avatar == null)
                {
                    Debug.LogWarning("Avatar is currently null");
                    // Returns without notifying, keeping the previous index.
                    return;
                }

                // Starts at 1 and skips entries without a humanoid bone. An entry matches when the
                // avatar maps its bone to an id equal to the part origin's parent bone name. If
                // nothing matches, the index keeps its previous value.
                for (var i = 1; i < Bones.Count; i++)
                {
                    var boneResource = Bones[i].humanBodyBone;

                    if (!(boneResource is HumanBodyBones boneEnum))
                        continue;

                    if (avatar.HumanBoneMap.TryGetValue(boneEnum.ToHumanName(), out var boneId) && partOrigin.ParentBoneName == boneId.ToUnresolved())
                    {
                        _selectedBoneIndex = i;
                        break;
                    }
                }
            }

            OnPropertyChanged(nameof(SelectedBoneIndex));
        }

        private void UpdatePartOriginPositionGizmo()
        {
            var transferableId =
                _engine.Context.ExecuteSyncQuery(
                    new GetTransferableIdsOfLeafTransferableGroupQuery(transferableGroupInfo.Id)).First();
            var partOrigin = _engine.Context.ExecuteSyncQuery(new GetPartOriginQuery(transferableId));
            var animatedSkeleton = _engineViewModel.GetAnimatedSkeleton();

            if (partOrigin != null && animatedSkeleton != null &&
                animatedSkeleton.TryGetLocalToWorld(partOrigin.ParentBoneName.ToResolvedNonAdditional(),
                    out Matrix4x4 parentBoneMatrix))
            {
                // The parent bone's world matrix times the part origin's local matrix gives the
                // origin's world transform. Only its translation is kept for the gizmo.
                var localToWorld = parentBoneMatrix * partOrigin.Transform.GetLocalToWorld();
                localToWorld.DecomposeTRS(out var position, out _, out _);
                _partOriginGlobalPosition = position;
                _partOriginPositionGizmoEnabled = true;
            }
            else
            {
                // Without a part origin, an animated skeleton or a resolvable parent bone, the
                // gizmo is hidden and the position reset to zero.
                _partOriginPositionGizmoEnabled = false;
                _partOriginGlobalPosition = Vector3.zero;
            }

            OnPropertyChanged(nameof(PartOriginPositionGizmoEnabled));
            OnPropertyChanged(nameof(PartOriginGlobalPosition));
        }

        private void UpdateParentBone()
        {
            var avatar = _engineViewModel.GetAvatar();
            if (avatar == null)
            {
                Debug.LogWarning("Avatar is currently null");
                return;
            }

            // Throws if the selected index is outside Bones.
            var bone = Bones[_selectedBoneIndex].humanBodyBone;
            ResolvedBoneId boneID = null;

            if (bone.HasValue)
            {
                // An unmapped bone logs a warning and issues no command, so the part origin keeps
                // its old parent.
                if (!avatar.HumanBoneMap.TryGetValue(bone.Value.ToHumanName(), out var mappedBoneId))
                {
                    Debug.LogWarning($"Bone {bone.Value} is not mapped on the current avatar");
                    return;
                }

                boneID = mappedBoneId;
            }
            // boneID stays null for an entry without a humanoid bone.
            var command = new SetPartOriginParentCommand(transferableGroupInfo.Id, boneID);
            _engine.Context.ExecuteSyncCommand(command);
        }

        /// <summary>
        /// Rebuilds the parameter list from scratch, discarding the existing parameter view models.
        /// </summary>
        public void UpdateBlendShapeLists()
        {
            SetupBlendShapes();
        }
    }
}
