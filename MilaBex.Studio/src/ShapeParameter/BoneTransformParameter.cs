/*
 * Exposes one named bone transform parameter of the engine as a shape parameter with a fixed 0 to
 * 1 range. Each read or write first looks up the transferable group of the configured type in the
 * engine context. It then queries or sets the value at a BoneTransformPath built from the
 * parameter name. The display name is looked up from the current message map and refreshed on
 * demand.
 */
using MilaBex.Studio.Engine;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.ShapeParameter
{
    internal sealed class BoneTransformParameter : IShapeParameter
    {
        private readonly string _translationKey;
        private readonly string _categoryTranslationKey;
        private readonly string _transferableGroupType;
        private readonly string _parameterName;
        public string TranslatedDisplayName { get; private set; }
        public string CategoryTranslationKey => _categoryTranslationKey;
        public float MinValue => 0.0f;
        public float MaxValue => 1.0f;
        public BoneTransformParameter(string translationKey, string categoryTranslationKey, string parameterName, string transferableGroupType)
        {
            _translationKey = translationKey;
            _categoryTranslationKey = categoryTranslationKey;
            _parameterName = parameterName;
            _transferableGroupType = transferableGroupType;
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[_translationKey];
        }
        public float GetValue(Engine.Model engine)
        {
            var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(_transferableGroupType);
            // When no group of this type exists, the value reads as 0 instead of failing.
            if (transferableGroupId == null)
            {
                return 0;
            }
            // Runs synchronously, so the caller gets the current value before this method returns.
            return engine.Context.ExecuteSyncQuery(new GetBoneTransformParameterQuery(transferableGroupId, new BoneTransformPath(_parameterName)));
        }
        public void SetValue(Engine.Model engine, float value)
        {
            var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(_transferableGroupType);
            if (transferableGroupId == null)
            {
                // Writes are dropped silently when the group is absent, so a later read still
                // returns 0.
                return;
            }
            // Sends a one-entry set that names only this parameter's path.
            engine.Context.SetBoneTransformParameter(transferableGroupId, new[]
            {
                new System.Collections.Generic.KeyValuePair<IBoneTransformPath, float>(new BoneTransformPath(_parameterName), value)
            });
        }
        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[_translationKey];
        }
    }
}
