/*
 * Edits a Curve2 parameter. The Curve property reads and writes through caller-supplied delegates,
 * guarded by the validator. Picking a static preset by index replaces the current curve with a new
 * Curve2 built from that preset. Preset names come from MessagesMap.Current when they are created
 * and can be refreshed with UpdateTranslatedDisplayName. NotifyUpdated re-announces Curve so bound
 * views read it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;
using CyveZo.Common.Types;
using Action = System.Action;
using Func = System.Func<CyveZo.Common.Types.Curve2>;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class CurveParameterViewModel : ParameterViewModelBase
    {
        public sealed class CurveTemplate
        {
            public readonly Curve2 curve;

            public string TranslatedDisplayName { get; private set; }

            private readonly string _translationKey;

            /// <summary>
            /// The display name is resolved once here. It keeps the language that was current at
            /// construction until UpdateTranslatedDisplayName is called.
            /// </summary>
            public CurveTemplate(string translationKey, Curve2 curve)
            {
                _translationKey = translationKey;
                this.curve = curve;
                TranslatedDisplayName = MessagesMap.Current[_translationKey];
            }

            public void UpdateTranslatedDisplayName() => TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }

        #region Static Const Fields

        /// <summary>
        /// Every instance shares these presets. SelectedCurveTemplateIndex indexes into this array,
        /// so 0 is the first preset and 1 the second.
        /// </summary>
        private static readonly CurveTemplate[] s_curveTemplates = new[]
        {
            new CurveTemplate("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Fluffy",
                new Curve2(new[]
                {
                    new Vector2(0.0f, 0.2375f),
                    new Vector2(0.2011494f, 0.55f),
                    new Vector2(0.5114943f, 0.6875f),
                    new Vector2(0.7873563f, 0.3875f),
                    new Vector2(1.0f, 0.0f),
                }, 100, 0.01f)),
            new CurveTemplate("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Straight",
                new Curve2(new[]
                {
                    new Vector2(0.0f, 0.3f),
                    new Vector2(0.5f, 0.7f),
                    new Vector2(1.0f, 0.7f),
                }, 100, 0.01f)),
        };

        #endregion

        private readonly Func _getter;
        private readonly Action<Curve2> _setter;

        private int _selectedCurveTemplateIndex;

        public IEnumerable<CurveTemplate> CurveTemplates => s_curveTemplates;

        public int SelectedCurveTemplateIndex
        {
            get => _selectedCurveTemplateIndex;

            set
            {
                // The field starts at 0, so choosing 0 on a fresh instance returns here and does
                // not apply the first preset.
                if (_selectedCurveTemplateIndex == value) return;
                _selectedCurveTemplateIndex = value;
                // A new Curve2 is passed instead of the static preset object itself. The
                // assignment goes through the Curve setter, so the validator and equality checks
                // still apply.
                Curve = new Curve2(s_curveTemplates[value].curve);
                OnPropertyChanged(nameof(SelectedCurveTemplateIndex));
            }
        }

        public Curve2 Curve
        {
            // Returns null when the validator fails.
            get => validator() ? _getter() : null;

            set
            {
                if (!validator()) return;
                // The value is compared with the getter's current curve, so setting an equal curve
                // neither calls the setter nor raises a change.
                if (Equals(Curve, value)) return;
                _setter(value);
                OnPropertyChanged(nameof(Curve));
            }
        }

        #region Constructors

        public CurveParameterViewModel(BindableResources resources,
                                       string translationKey,
                                       System.Func<bool> validator,
                                       Func getter,
                                       Action<Curve2> setter) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _setter = setter;
        }

        #endregion

        #region Updates

        public override void NotifyUpdated() => OnPropertyChanged(nameof(Curve));

        #endregion
    }
}
