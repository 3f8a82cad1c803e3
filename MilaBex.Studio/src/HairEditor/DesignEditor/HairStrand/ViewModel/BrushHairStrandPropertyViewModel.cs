/*
 * Builds the property panel for one brush hair strand as three groups of parameter view models:
 * material, texture parameters and hair parameters. Every getter and setter goes through one
 * shared nested Accessor, which runs synchronous queries and commands on the engine context for
 * the strand path. Most parameters are overriding ones: they receive the strand's own value plus
 * the same value read from the parent hair group's parameter set. The view model registers as a
 * transferable content listener when it is constructed. On each update it checks that the strand
 * path is still valid: if not, it unregisters; otherwise it tells every group to refresh.
 */
using System;
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Curve = CyveZo.Common.Types.Curve;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    public sealed class BrushHairStrandPropertyViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly BrushHairStrandPath _brushHairStrandPath;
        /// <summary>
        /// Created once in the constructor and exposed unchanged through Groups, so the refresh
        /// loop in the update handler reaches exactly the groups the panel shows.
        /// </summary>
        private readonly GroupViewModel[] _groups;

        public override IEnumerable<GroupViewModel> Groups => _groups;

        public BrushHairStrandPropertyViewModel(
            UI.BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            Model hairEditor,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            BrushHairStrandPath brushHairStrandPath) : base(resources)
        {
            _engine = engine;
            _brushHairStrandPath = brushHairStrandPath;
            // The groups are assigned before the listener is registered, because the update
            // handler iterates _groups.
            _groups = CreateGroups(resources, globalBus, currentFileViewModel, designEditor, hairEditor, engine, engineViewModel, brushHairStrandPath);
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        private static GroupViewModel[] CreateGroups(
            UI.BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            Model hairEditor,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            BrushHairStrandPath brushHairStrandPath)
        {
            // One Accessor is captured by every closure below, so all parameters read and write
            // the same strand path. The guide reference is fetched from the engine view model
            // once, at construction.
            var accessor = new Accessor(engine, brushHairStrandPath, engineViewModel.GetHairGuideReference());

            // The trailing bool is true for the Material group and false for the other two groups.
            return new[]
            {
                new GroupViewModel(resources, "Material", new ParameterViewModelBase[]
                {
                    new OverridingMaterialParameterViewModel(resources, globalBus, currentFileViewModel, designEditor, hairEditor, "Material", engine, accessor.Validate,
                        () => accessor.Get().HairMaterialReference?.ToSharedHairMaterialPath(),
                        () => accessor.GetParent().HairMaterialReference.ToSharedHairMaterialPath(),
                        () => accessor.GetAllMaterials(),
                        v =>
                        {
                            // A null selection stores a null HairMaterialReference on the strand,
                            // through the null-conditional call. The strand getter above uses the
                            // same null-conditional pattern, so a missing reference reads back as
                            // null.
                            accessor.Set("Material", s => s.HairMaterialReference = v?.GetHairMaterialReference());
                        },
                        () =>
                        {
                            // Only creates a new shared material from the engine defaults. Nothing
                            // here assigns it to the strand, so that still goes through the setter
                            // above.
                            accessor.CreateNewSharedHairMaterial();
                        },
                        v =>
                        {
                            // Duplicates the given shared material path. As with creation, the
                            // copy is not assigned to the strand here.
                            accessor.DuplicateSharedHairMaterial(v);
                        }),
                }, true),

                new GroupViewModel(resources, "TextureParameters", new ParameterViewModelBase[]
                {
                    new OverridingFloatParameterViewModel(resources, "TextureWidthScale", accessor.Validate,
                        () => accessor.Get().TextureParameterSet.TextureWidthScale,
                        () => accessor.GetParent().TextureParameterSet.TextureWidthScale,
                        v => accessor.Set("TextureWidthScale", s => s.TextureParameterSet.TextureWidthScale = v),
                        1f, 5f, 3, true),

                    new OverridingFloatParameterViewModel(resources, "TextureHeightDistortion", accessor.Validate,
                        () => accessor.Get().TextureParameterSet.TextureHeightDistortion,
                        () => accessor.GetParent().TextureParameterSet.TextureHeightDistortion,
                        v => accessor.Set("TextureHeightDistortion", s => s.TextureParameterSet.TextureHeightDistortion = v),
                        -1f, 1f, 3, true),

                    new OverridingFloatParameterViewModel(resources, "Offset", accessor.Validate,
                        () => accessor.Get().TextureParameterSet.TextureOffsetX,
                        () => accessor.GetParent().TextureParameterSet.TextureOffsetX,
                        v => accessor.Set("TextureOffsetX", s => s.TextureParameterSet.TextureOffsetX = v),
                        0f, 1f, 3, true)
                }, false),

                new GroupViewModel(resources, "HairParameters", new ParameterViewModelBase[]
                {
                    new FloatParameterViewModel(resources, "PositionOffsetX", accessor.Validate,
                        () => accessor.Get().HairParameterSet.PositionOffsetX.GetValueOrDefault(),
                        v => accessor.SetPositionOffset("PositionOffsetX", s => s.PositionOffsetX = v),
                        -1f, 1f, 3),

                    new FloatParameterViewModel(resources, "PositionOffsetY", accessor.Validate,
                        () => accessor.Get().HairParameterSet.PositionOffsetY.GetValueOrDefault(),
                        v => accessor.SetPositionOffset("PositionOffsetY", s => s.PositionOffsetY = v),
                        -1f, 1f, 3),

                    new OverridingFloatParameterViewModel(resources, "Width", accessor.Validate,
                        () => accessor.Get().HairParameterSet.WidthScale,
                        () => accessor.GetParent().HairParameterSet.WidthScale,
                        v => accessor.Set("Width", s => s.HairParameterSet.WidthScale = v),
                        0.01f, 0.1f, 3,
                        false),

                    new OverridingFloatParameterViewModel(resources, "Thickness", accessor.Validate,
                        () => accessor.Get().HairParameterSet.ThicknessScale,
                        () => accessor.GetParent().HairParameterSet.ThicknessScale,
                        v => accessor.Set("Thickness", s => s.HairParameterSet.ThicknessScale = v),
                        0.01f, 0.1f, 3,
                        false),

                    new OverridingFloatParameterViewModel(resources, "TwistAmplitude", accessor.Validate,
                        () => accessor.Get().HairParameterSet.TwistAmplitude,
                        () => accessor.GetParent().HairParameterSet.TwistAmplitude,
                        v => accessor.Set("TwistAmplitude", s => s.HairParameterSet.TwistAmplitude = v),
                        -5f, 5f, 3, true),

                    new OverridingFloatParameterViewModel(resources, "TwistDistortion", accessor.Validate,
                        () => accessor.Get().HairParameterSet.TwistDistortion,
                        () => accessor.GetParent().HairParameterSet.TwistDistortion,
                        v => accessor.Set("TwistDistortion", s => s.HairParameterSet.TwistDistortion = v),
                        -0.2f, 0.2f, 3, true),

                    new OverridingIntParameterViewModel(resources, "DivisionCount", accessor.Validate,
                        () => accessor.Get().HairParameterSet.DivisionCount,
                        () => accessor.GetParent().HairParameterSet.DivisionCount,
                        v => accessor.Set("DivisionCount", s => s.HairParameterSet.DivisionCount = v),
                        1, 100, true),

                    new OverridingCrossSectionParameterViewModel(resources, "CrossSection", accessor.Validate,
                        () => accessor.Get().HairParameterSet.CrossSection,
                        () => accessor.GetParent().HairParameterSet.CrossSection,
                        v => accessor.Set("CrossSection", s => s.HairParameterSet.CrossSection = v)),

                    new OverridingCurveParameterViewModel(resources, "Curve", accessor.Validate,
                        () => accessor.GetCurve(),
                        () => accessor.GetParentCurve(),
                        v => accessor.SetCurve(v)),
                }, false),
            };
        }

        /// <summary>
        /// The transferable id, content type and event args are not inspected, so any update while
        /// the path is valid refreshes all groups. Compare EditableHairStrandViewModel, which
        /// filters by both id and type.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_brushHairStrandPath)))
            {
                // Once the strand path is invalid, the listener removes itself and returns without
                // refreshing. No later update reaches this instance.
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            foreach (var group in _groups)
            {
                group.NotifyUpdated();
            }
        }

        /// <summary>
        /// Binds the engine, the strand path and the guide reference, so that each parameter
        /// closure needs only a lambda over the parameter set.
        /// </summary>
        private sealed class Accessor
        {
            private readonly Engine.Model _engine;
            private readonly BrushHairStrandPath _brushHairStrandPath;
            private readonly GuideUtil.Reference _guideReference;

            public Accessor(Engine.Model engine, BrushHairStrandPath brushHairStrandPath, GuideUtil.Reference guideReference)
            {
                _engine = engine;
                _brushHairStrandPath = brushHairStrandPath;
                _guideReference = guideReference;
            }

            /// <summary>
            /// Passed as the validation callback to every parameter view model. It runs the same
            /// path-validity query as the update handler.
            /// </summary>
            public bool Validate() => _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_brushHairStrandPath));

            public BrushHairParameterSet Get() => _engine.Context.ExecuteSyncQuery(new GetBrushHairStrandParameterSetQuery(_brushHairStrandPath));

            /// <summary>
            /// Reads the parent hair group's parameter set through HairGroupPath. This supplies the
            /// second value shown by every overriding parameter.
            /// </summary>
            public BrushHairGroupParameterSet GetParent() => _engine.Context.ExecuteSyncQuery(new GetBrushHairGroupParameterSetQuery(_brushHairStrandPath.HairGroupPath));

            /// <summary>
            /// The material list is scoped to the strand's transferable id, not to the strand path.
            /// </summary>
            public SharedHairMaterialPath[] GetAllMaterials() => _engine.Context.ExecuteSyncQuery(new GetAllMaterialsQuery(_brushHairStrandPath.TransferableId));

            /// <summary>
            /// The modifier lambda mutates the strand parameter set inside the command. The
            /// discrimination key is passed to the command alongside it.
            /// </summary>
            public void Set(string discriminationKey, Action<BrushHairParameterSet> modifier) => _engine.Context.ExecuteSyncCommand(new ModifyBrushHairStrandParameterSetCommand(discriminationKey, _brushHairStrandPath, modifier));

            public void SetPositionOffset(string discriminationKey, Action<BrushHairHairParameterSet> modifier) => _engine.Context.ExecuteSyncCommand(new ModifyBrushHairStrandPositionOffsetParameterCommand(discriminationKey, _brushHairStrandPath, modifier));

            public Curve2 GetCurve()
            {
                var curve = _engine.Context.ExecuteSyncQuery(new GetHairStrandCurveQuery(_brushHairStrandPath));
                // A null strand curve is passed through as null to the curve parameter, instead of
                // being wrapped.
                if (curve == null)
                {
                    return null;
                }

                return new Curve2(curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
            }

            public Curve2 GetParentCurve()
            {
                var curve = _engine.Context.ExecuteSyncQuery(new GetHairGroupCurveQuery(_brushHairStrandPath.HairGroupPath));
                // Unlike GetCurve, the parent curve is wrapped without a null check.
                return new Curve2(curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
            }

            public void SetCurve(Curve2 curve2)
            {
                // This is the reverse of GetCurve: a null Curve2 becomes a null Curve, and the
                // command is still executed with it.
                Curve curve = curve2 != null ? new Curve
                {
                    RawControlPoints = curve2.RawControlPoints,
                    MaxDivision = curve2.MaxDivision,
                    MinDistance = curve2.MinDistance,
                } : null;

                _engine.Context.ExecuteSyncCommand(new SetHairStrandCurveCommand(_brushHairStrandPath, curve));
            }

            public void CreateNewSharedHairMaterial()
            {
                // Builds the new material from the four engine default values: template body,
                // overlay color, emission color and material name.
                _engine.Context.ExecuteSyncCommand(new CreateMaterialCommand(
                    Engine.Model.DefaultHairMaterialParameters.HairMaterialTemplateBody,
                    Engine.Model.DefaultHairMaterialParameters.OverlayColor,
                    Engine.Model.DefaultHairMaterialParameters.EmissionColor,
                    Engine.Model.DefaultHairMaterialParameters.MaterialName));
            }

            public void DuplicateSharedHairMaterial(SharedHairMaterialPath materialPath)
            {
                _engine.Context.ExecuteSyncCommand(new DuplicateMaterialCommand(materialPath));
            }
        }
    }
}
