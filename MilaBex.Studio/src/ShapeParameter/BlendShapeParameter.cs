/*
 * Two shape parameters adjust one blend shape on the engine model, read through a synchronous
 * query and written through a synchronous command that carries a single path and value pair. The
 * group id is fixed when the object is built. The display name is looked up once in the
 * constructor and kept until UpdateTranslatedDisplayName runs again.
 */
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.ShapeParameter
{
    internal sealed class BlendShapeParameter : IShapeParameter
    {
        private readonly string _transferableGroupId;
        private readonly string _translationKey;
        private readonly string _categoryTranslationKey;
        private readonly IBlendShapeTransformPath _blendShapePath;

        /// <summary>
        /// This is a cached translation, so it stays in the language that was current at
        /// construction until UpdateTranslatedDisplayName is called.
        /// </summary>
        public string TranslatedDisplayName { get; private set; }
        public string CategoryTranslationKey => _categoryTranslationKey;
        public IBlendShapeTransformPath BlendShapePath => _blendShapePath;
        /// <summary>
        /// The 0 to 100 range is only reported to callers, and SetValue passes values through
        /// without clamping them.
        /// </summary>
        public float MinValue => 0.0f;
        public float MaxValue => 100.0f;

        public BlendShapeParameter(string transferableGroupId, string translationKey, string categoryTranslationKey, IBlendShapeTransformPath blendShapePath)
        {
            _transferableGroupId = transferableGroupId;
            _translationKey = translationKey;
            _categoryTranslationKey = categoryTranslationKey;
            _blendShapePath = blendShapePath;
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }
        
        public float GetValue(global::MilaBex.Studio.Engine.Model engine)
        {
            return engine.Context.ExecuteSyncQuery(new GetBlendShapeQuery(_transferableGroupId, _blendShapePath));
        }

        public void SetValue(global::MilaBex.Studio.Engine.Model engine, float value)
        {
            // The array holds one entry, so each call changes only this parameter's blend shape
            // and leaves the rest of the group as it was.
            engine.Context.ExecuteSyncCommand(new SetBlendShapeTransformParameterCommand(_transferableGroupId,
                new[]
                {
                    new KeyValuePair<IBlendShapeTransformPath, float>(_blendShapePath, value),
                }, false));
        }
        
        /// <summary>
        /// Call this after MessagesMap.Current changes, or TranslatedDisplayName will keep the old
        /// language.
        /// </summary>
        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }
    }
}
