/*
 * Groups one or more sub-selections under a translation key. It reports the group as usable only
 * when every sub-selection's accessor is available in the engine.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class ColorSelection
    {
        public string TranslationKey { get; }
        private readonly SubColorSelection[] _subColorSelections;

        public IReadOnlyCollection<SubColorSelection> SubColorSelections => _subColorSelections;

        /// <summary>
        /// First() throws InvalidOperationException when the array is empty, which happens only if
        /// an empty sequence was passed to the enumerable factory.
        /// </summary>
        public SubColorSelection PrimarySubColorSelection => _subColorSelections.First();

        private ColorSelection(string translationKey, IEnumerable<SubColorSelection> subColorSelections)
        {
            TranslationKey = translationKey;
            _subColorSelections = subColorSelections.ToArray();
        }

        public static ColorSelection Create(string translationKey, SubColorSelection subColorSelection)
        {
            return new ColorSelection(translationKey, new[] {subColorSelection});
        }

        public static ColorSelection Create(string translationKey, IEnumerable<SubColorSelection> subColorSelections)
        {
            return new ColorSelection(translationKey, subColorSelections);
        }

        /// <summary>
        /// All returns true for an empty array, so a selection without sub-selections counts as
        /// available.
        /// </summary>
        public bool GetIsAvailable(MilaBex.Studio.Engine.Model engine)
        {
            return _subColorSelections.All(subColorSelection => subColorSelection.GetIsAvailable(engine));
        }
    }
}
