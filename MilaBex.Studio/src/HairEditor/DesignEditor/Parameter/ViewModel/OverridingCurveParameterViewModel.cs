/*
 * Edits a curve parameter that a node can either inherit or override. Three delegates carry the
 * storage: the getter returns the node's own curve or null, the parent getter returns the
 * inherited curve, and the setter writes an override, where null means inherit. Every access first
 * asks the validator and falls back to 0, null or false while it fails. Picking a template
 * replaces the curve with one built from that template.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Types;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class OverridingCurveParameterViewModel : OverridingParameterViewModelBase
    {
        private readonly Func<Curve2> _getter;
        private readonly Func<Curve2> _parentGetter;
        private readonly Action<Curve2> _setter;

        private int _selectedCurveTemplateIndex;

        public IEnumerable<CurveTemplate> CurveTemplates => s_curveTemplates;

        public int SelectedCurveTemplateIndex
        {
            get
            {
                if (!validator()) return 0;
                return _selectedCurveTemplateIndex;
            }
            set
            {
                if (!validator()) return;
                if (_selectedCurveTemplateIndex == value) return;

                _selectedCurveTemplateIndex = value;
                // Goes through Curve, so the write uses the setter and raises Curve; the
                // template's curve is handed to a new Curve2 instead of being assigned directly.
                Curve = new Curve2(s_curveTemplates[value].curve);
                OnPropertyChanged(nameof(SelectedCurveTemplateIndex));
            }
        }

        public Curve2 Curve
        {
            get
            {
                if (!validator()) return null;
                // With no override, the inherited curve is shown.
                return _getter() ?? _parentGetter();
            }
            set
            {
                if (!validator()) return;
                // Compares with the effective curve, so assigning a curve equal to the inherited
                // one while not overriding writes nothing and does not start an override.
                if (Equals(Curve, value)) return;

                _setter(value);
                OnPropertyChanged(nameof(Curve));
            }
        }

        public override bool IsOverriding
        {
            get
            {
                if (!validator()) return false;
                return _getter() != null;
            }
            set
            {
                if (!validator()) return;
                if (IsOverriding == value) return;

                // Turning the override on seeds it with a new Curve2 built from the inherited
                // curve, so the displayed curve does not change.
                if (value)
                    _setter(new Curve2(_parentGetter()));
                else
                    _setter(null);

                OnPropertyChanged(nameof(Curve));
            }
        }

        public OverridingCurveParameterViewModel(BindableResources resources, string translationKey, Func<bool> validator, Func<Curve2> getter, Func<Curve2> parentGetter, Action<Curve2> setter) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _parentGetter = parentGetter;
            _setter = setter;
        }

        /// <summary>
        /// Two presets, each a list of control points running from x 0 to x 1, followed by the same
        /// two trailing constructor arguments.
        /// </summary>
        private static readonly CurveTemplate[] s_curveTemplates = new CurveTemplate[]
        {
            new CurveTemplate("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Fluffy", new Curve2(new[]
            {
                new Vector2(0.0f, 0.2375f),
                new Vector2(0.2011494f, 0.55f),
                new Vector2(0.5114943f, 0.6875f),
                new Vector2(0.7873563f, 0.3875f),
                new Vector2(1.0f, 0.0f)
            }, 100, 0.01f)),
            new CurveTemplate("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Straight", new Curve2(new[]
            {
                new Vector2(0.0f, 0.3f),
                new Vector2(0.5f, 0.7f),
                new Vector2(1.0f, 0.7f)
            }, 100, 0.01f))
        };

        public sealed class CurveTemplate
        {
            private readonly string _translationKey;

            public readonly Curve2 curve;

            /// <summary>
            /// Resolved on each read from the current messages map.
            /// </summary>
            public string TranslatedDisplayName => MessagesMap.Current[_translationKey];

            public CurveTemplate(string translationKey, Curve2 curve)
            {
                _translationKey = translationKey;
                this.curve = curve;
            }
        }

        /// <summary>
        /// Called from outside after the underlying data changes, so bindings re-read the curve and
        /// the override state.
        /// </summary>
        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(Curve));
            OnPropertyChanged(nameof(IsOverriding));
        }
    }
}
