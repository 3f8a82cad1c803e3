/*
 * Exposes one bone-transform parameter of the editing context as a value bounded by 0 and 1. Reads
 * look up the transferable group by its type string on every access and fetch the parameter by
 * key. Writes send a one-entry path-to-value map back through the context. UpdateValue copies the
 * current context value into the view model's Value.
 */
using System.Collections.Generic;
using MilaBex.UI;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using UnityEngine;

namespace MilaBex.Studio.ModelConfiguration
{
    public sealed class BoneTransformParameterViewModel : SingleParameterViewModel, IParameterViewModel
    {
        /// <summary>
        /// Shared editing context. The group id is resolved from it on each read and write rather
        /// than cached, so the group currently registered for the type is always the one used.
        /// </summary>
        private readonly Context _context;
        private readonly string _transferableGroupType;
        private readonly string _key;

        public override float MinValue => 0.0f;
        public override float MaxValue => 1.0f;

        public BoneTransformParameterViewModel(BindableResources resources, Context context,
            string transferableGroupType, string key, string name, string translationKey) : base(resources, name,
            translationKey)
        {
            _context = context;
            _transferableGroupType = transferableGroupType;
            _key = key;
        }

        protected override float ModelValue
        {
            get
            {
                // A missing group gives 0 and a warning instead of an exception.
                var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
                if (transferableGroupId == null)
                {
                    Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
                    return 0.0f;
                }
                return _context.GetParametersForTransferableGroup(transferableGroupId)[_key].BoneTransform.Value;
            }

            set
            {
                var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
                // While the context is itself modifying the editing model, writes are dropped, so
                // a Value change made during that update is not sent back into the context.
                if (_context.IsModifyingEditingModel)
                {
                    return;
                }

                // The write is a single-entry map keyed by a path built from the parameter key;
                // for example, key K with value 0.4 sends {BoneTransformPath(K): 0.4}.
                _context.SetBoneTransformParameter(transferableGroupId,
                    new Dictionary<IBoneTransformPath, float>
                        {{new BoneTransformPath(_key), value}});
            }
        }

        public void UpdateValue()
        {
            var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
            if (transferableGroupId == null)
            {
                Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
                return;
            }

            var parameters = _context.GetParametersForTransferableGroup(transferableGroupId);
            // A missing key is checked here and only logged, so Value keeps its previous value.
            if (!parameters.ContainsKey(_key))
            {
                Debug.LogWarningFormat("Parameter {0} not found", _key);
                return;
            }

            Value = parameters[_key].BoneTransform.Value;
        }
    }
}
