/*
 * The body variant of the blend shape parameter does not store a group id. On every read or write
 * it asks the engine context for the id of the group with the stored type, so it follows whichever
 * group of that type currently exists. If no such group exists, GetValue returns 0 and SetValue
 * does nothing. The display name is looked up again on every read, which is why
 * UpdateTranslatedDisplayName has no work to do.
 */
using MilaBex.UI;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.ShapeParameter
{
    internal sealed class BodyBlendShapeParameter : IShapeParameter
    {
        private readonly string _transferableGroupType;
        private readonly string _translationKey;
        private readonly string _categoryTranslationKey;
        private readonly IBlendShapeTransformPath _blendShapePath;

        /// <summary>
        /// This is looked up on every read, so it always reflects the current MessagesMap without
        /// any refresh step.
        /// </summary>
        public string TranslatedDisplayName => MessagesMap.Current[_translationKey];
        public string CategoryTranslationKey => _categoryTranslationKey;
        public IBlendShapeTransformPath BlendShapePath => _blendShapePath;
        public float MinValue => 0.0f;
        public float MaxValue => 100.0f;

        public BodyBlendShapeParameter(string translationKey, string categoryTranslationKey, string blendShapePath, string transferableGroupType)
        {
            _translationKey = translationKey;
            _transferableGroupType = transferableGroupType;
            _categoryTranslationKey = categoryTranslationKey;
            // The path arrives as a string and is wrapped here once, so every query and command
            // reuses the same path object.
            _blendShapePath = new BlendShapeTransformPath(blendShapePath);
        }
        
        public float GetValue(global::MilaBex.Studio.Engine.Model engine)
        {
            var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(_transferableGroupType);
            // With no group of this type, 0 is returned, which is the same as MinValue, so callers
            // cannot tell a missing group from a blend shape set to zero.
            if (transferableGroupId == null)
            {
                return 0f;
            }
            
            return engine.Context.ExecuteSyncQuery(
                new GetBlendShapeTransformParameterQuery(
                    transferableGroupId, 
                    _blendShapePath));
        }

        public void SetValue(global::MilaBex.Studio.Engine.Model engine, float value)
        {
            var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(_transferableGroupType);
            // Writes are silently dropped when the group is missing, so a later GetValue will
            // still return 0.
            if (transferableGroupId == null)
            {
                return;
            }

            engine.Context.ExecuteSyncCommand(
                new SetBlendShapeTransformParameterCommand(
                    transferableGroupId, 
                    new[]
                    {
                        new System.Collections.Generic.KeyValuePair<IBlendShapeTransformPath, float>(
                            _blendShapePath,
                            value),
                    },
                    false));
        }

        /// <summary>
        /// This is left empty on purpose, because TranslatedDisplayName already re-reads the
        /// translation each time it is accessed.
        /// </summary>
        public void UpdateTranslatedDisplayName()
        {
        }
    }
}
