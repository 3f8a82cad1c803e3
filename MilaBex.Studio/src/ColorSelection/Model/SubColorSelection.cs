/*
 * Pairs a translation key with the color accessor that does the reading and writing, and passes
 * availability checks straight to that accessor.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class SubColorSelection
    {
        public string TranslationKey { get; }
        /// <summary>
        /// Typed as IColorAccessor, so any accessor implementation can back a sub-selection.
        /// </summary>
        public IColorAccessor Accessor { get; }

        private SubColorSelection(string translationKey, IColorAccessor accessor)
        {
            TranslationKey = translationKey;
            Accessor = accessor;
        }

        public static SubColorSelection Create(string translationKey, IColorAccessor accessor)
        {
            return new SubColorSelection(translationKey, accessor);
        }

        public bool GetIsAvailable(MilaBex.Studio.Engine.Model engine)
        {
            return Accessor.GetIsAvailable(engine);
        }
    }
}
