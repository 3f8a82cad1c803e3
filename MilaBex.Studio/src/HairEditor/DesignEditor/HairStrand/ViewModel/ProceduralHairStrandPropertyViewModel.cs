/*
 * Builds the property panel for one procedural hair strand as three groups of overriding parameter
 * view models: Material, TextureParameters and HairParameters. Every parameter is wired to
 * closures over one shared Accessor. Reads are synchronous engine queries that return both the
 * strand's own value and its parent hair group's value. Writes are synchronous engine commands
 * keyed by a per-parameter string. The object registers itself as a transferable-content listener
 * only after its groups exist. On each update it rechecks that the strand path is still valid,
 * unregistering when it is not and otherwise telling every group to refresh.
 */
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using MilaBex.UI;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Curve = CyveZo.Common.Types.Curve;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel
{
    /// <summary>
    /// Implements the update-listener interface so that engine content changes can push a refresh
    /// into the groups this panel shows.
    /// </summary>
    public sealed class ProceduralHairStrandPropertyViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
    {
        /// <summary>
        /// Kept for the validity query and the self-unregistration done in
        /// OnTransferableContentUpdated.
        /// </summary>
        private readonly Engine.Model _engine;
        /// <summary>
        /// Path of the strand being edited, and also the argument of the validity query that
        /// decides whether updates still apply.
        /// </summary>
        private readonly ProceduralHairStrandPath _proceduralHairStrandPath;
        /// <summary>
        /// Built once in the constructor and never replaced, so Groups and the update handler
        /// always work on the same instances.
        /// </summary>
        private readonly GroupViewModel[] _groups;

        /// <summary>
        /// Exposes the array as it is, so callers see the three groups in the order CreateGroups
        /// put them.
        /// </summary>
        public override IEnumerable<GroupViewModel> Groups => _groups;

        /// <summary>
        /// Every dependency is forwarded to CreateGroups, and only the engine and the strand path
        /// are kept as fields.
        /// </summary>
        public ProceduralHairStrandPropertyViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            HairEditor.Model hairEditor,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            ProceduralHairStrandPath proceduralHairStrandPath
        ) : base(resources)
        {
            _engine = engine;
            _proceduralHairStrandPath = proceduralHairStrandPath;
            // Groups are assigned before the listener registration below, so an update that
            // arrives right after registration already finds a non-null array to refresh.
            _groups = CreateGroups(
                resources,
                globalBus,
                currentFileViewModel,
                designEditor,
                hairEditor,
                engine,
                engineViewModel,
                proceduralHairStrandPath
            );
            // In this class the registration is undone only inside the update handler, once the
            // strand path stops validating.
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Every parameter view model receives the same Validate delegate, a getter for the strand
        /// value, a getter for the parent group value and a setter. The float and int ones also get
        /// a pair of numbers, for example 1.0 and 5.0 for TextureWidthScale, 0.01 and 0.1 for
        /// Width, or 1 and 100 for DivisionCount. Each setter passes its own key string to Set
        /// together with a lambda that changes a single field, such as
        /// TextureParameterSet.TextureWidthScale.
        /// </summary>
        private static GroupViewModel[] CreateGroups(
            BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            HairEditor.Model hairEditor,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            ProceduralHairStrandPath proceduralHairStrandPath
        )
        {
            // One Accessor is shared by every closure in the returned groups, and the hair guide
            // reference is fetched once here rather than on each call.
            var a = new Accessor(engine, proceduralHairStrandPath, engineViewModel.GetHairGuideReference());
            // The array's order, Material, TextureParameters, then HairParameters, is the order
            // Groups yields. The material getter uses a null-conditional, so a strand with no
            // material reference of its own reads as null. The setter likewise stores null when it
            // is handed a null path.
            return new[]
                {
                    new GroupViewModel(
                        resources,
                        "Material",
                        new ParameterViewModelBase[]
                        {
                            new OverridingMaterialParameterViewModel(
                                resources,
                                globalBus,
                                currentFileViewModel,
                                designEditor,
                                hairEditor,
                                "Material",
                                engine,
                                a.Validate,
                                () => a.Get().HairMaterialReference?.ToSharedHairMaterialPath(),
                                () => a.GetParent().HairMaterialReference.ToSharedHairMaterialPath(),
                                () => a.GetAllMaterials(),
                                v => a.Set(
                                    "Material",
                                    s => { s.HairMaterialReference = v?.GetHairMaterialReference(); }
                                ),
                                () => { a.CreateNewSharedHairMaterial(); },
                                v => a.DuplicateSharedHairMaterial(v)
                            )
                        },
                        true
                        ),
                    new GroupViewModel(
                        resources,
                        "TextureParameters",
                        new ParameterViewModelBase[]
                        {
                            new OverridingFloatParameterViewModel(
                                resources,
                                "TextureWidthScale",
                                a.Validate,
                                () => a.Get().TextureParameterSet.TextureWidthScale,
                                () => a.GetParent().TextureParameterSet.TextureWidthScale,
                                v => a.Set(
                                    "TextureWidthScale",
                                    s => { s.TextureParameterSet.TextureWidthScale = v; }
                                ),
                                1.0f,
                                5.0f,
                                numberDecimalDigits: 3,
                                toggleable: true
                            ),
                            new OverridingFloatParameterViewModel(
                                resources,
                                "TextureHeightDistortion",
                                a.Validate,
                                () => a.Get().TextureParameterSet.TextureHeightDistortion,
                                () => a.GetParent().TextureParameterSet.TextureHeightDistortion,
                                v => a.Set(
                                    "TextureHeightDistortion",
                                    s => { s.TextureParameterSet.TextureHeightDistortion = v; }
                                ),
                                -1.0f,
                                1.0f,
                                numberDecimalDigits: 3,
                                toggleable: true
                            ),
                            new OverridingFloatParameterViewModel(
                                resources,
                                "Offset",
                                a.Validate,
                                () => a.Get().TextureParameterSet.TextureOffsetX,
                                () => a.GetParent().TextureParameterSet.TextureOffsetX,
                                v => a.Set(
                                    "TextureOffsetX",
                                    s => { s.TextureParameterSet.TextureOffsetX = v; }
                                ),
                                0.0f,
                                1.0f,
                                numberDecimalDigits: 3,
                                toggleable: true
                            )
                        }
                        ),
                    new GroupViewModel(
                        resources,
                        "HairParameters",
                        new ParameterViewModelBase[]
                        {
                            new OverridingFloatParameterViewModel(
                                resources,
                                "Width",
                                a.Validate,
                                () => a.Get().HairParameterSet.WidthScale,
                                () => a.GetParent().HairParameterSet.WidthScale,
                                v => a.Set(
                                    "Width",
                                    s => { s.HairParameterSet.WidthScale = v; }
                                ),
                                0.01f,
                                0.1f,
                                numberDecimalDigits: 3, toggleable: false
                            ),
                            new OverridingFloatParameterViewModel(
                                resources,
                                "Thickness",
                                a.Validate,
                                () => a.Get().HairParameterSet.ThicknessScale,
                                () => a.GetParent().HairParameterSet.ThicknessScale,
                                v => a.Set(
                                    "Thickness",
                                    s => { s.HairParameterSet.ThicknessScale = v; }
                                ),
                                0.01f,
                                0.1f,
                                numberDecimalDigits: 3, toggleable: false
                            ),
                            new OverridingFloatParameterViewModel(
                                resources,
                                "TwistAmplitude",
                                a.Validate,
                                () => a.Get().HairParameterSet.TwistAmplitude,
                                () => a.GetParent().HairParameterSet.TwistAmplitude,
                                v => a.Set(
                                    "TwistAmplitude",
                                    s => { s.HairParameterSet.TwistAmplitude = v; }
                                ),
                                -5.0f,
                                5.0f,
                                numberDecimalDigits: 3,
                                toggleable: true
                            ),
                            new OverridingFloatParameterViewModel(
                                resources,
                                "TwistDistortion",
                                a.Validate,
                                () => a.Get().HairParameterSet.TwistDistortion,
                                () => a.GetParent().HairParameterSet.TwistDistortion,
                                v => a.Set(
                                    "TwistDistortion",
                                    s => { s.HairParameterSet.TwistDistortion = v; }
                                ),
                                -0.2f,
                                0.2f,
                                numberDecimalDigits: 3,
                                toggleable: true
                            ),
                            new OverridingIntParameterViewModel(
                                resources,
                                "DivisionCount",
                                a.Validate,
                                () => a.Get().HairParameterSet.DivisionCount,
                                () => a.GetParent().HairParameterSet.DivisionCount,
                                v => a.Set(
                                    "DivisionCount",
                                    s => { s.HairParameterSet.DivisionCount = v; }
                                ),
                                1,
                                100,
                                toggleable: true
                            ),
                            new OverridingCrossSectionParameterViewModel(
                                resources,
                                "CrossSection",
                                a.Validate,
                                () => a.Get().HairParameterSet.CrossSection,
                                () => a.GetParent().HairParameterSet.CrossSection,
                                v => a.Set(
                                    "CrossSection",
                                    s => { s.HairParameterSet.CrossSection = v; }
                                )
                            ),
                            new OverridingCurveParameterViewModel(
                                resources,
                                "Curve",
                                a.Validate,
                                () => a.GetCurve(),
                                () => a.GetParentCurve(),
                                v => a.SetCurve(v)
                            )
                        }
                        )};
        }

        /// <summary>
        /// Refreshes the panel after any transferable content update the engine reports to this
        /// listener.
        /// </summary>
        public void OnTransferableContentUpdated(
            string transferableId,
            TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs
        )
        {
            // Runs the same validity query as Accessor.Validate. Returning early here keeps the
            // groups from re-reading parameters through a path the engine no longer accepts.
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_proceduralHairStrandPath)))
            {
                // Once the path is invalid the listener removes itself, so later updates stop
                // reaching this view model.
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }
            // Each group is notified so that its parameter view models can read fresh values
            // through their Accessor getters.
            foreach (var g in _groups)
            {
                g.NotifyUpdated();
            }
        }

        /// <summary>
        /// Thin wrapper that turns each panel read or write into one synchronous query or command
        /// on the engine context, always for the same fixed strand path.
        /// </summary>
        private sealed class Accessor
        {
            private readonly Engine.Model _engine;
            private readonly ProceduralHairStrandPath _proceduralHairStrandPath;
            private readonly GuideUtil.Reference _guideReference;

            public Accessor(Engine.Model engine, ProceduralHairStrandPath proceduralHairStrandPath, GuideUtil.Reference guideReference)
            {
                _engine = engine;
                _proceduralHairStrandPath = proceduralHairStrandPath;
                _guideReference = guideReference;
            }

            /// <summary>
            /// True while the engine still resolves the strand path; it is handed to every
            /// parameter view model as its validation delegate.
            /// </summary>
            public bool Validate()
            {
                return _engine.Context.ExecuteSyncQuery(
                    new GetIsPathValidQuery(_proceduralHairStrandPath)
                );
            }

            /// <summary>
            /// Returns the strand-level parameter set, which is the source of the strand-side value
            /// for each parameter.
            /// </summary>
            public ProceduralHairParameterSet Get()
            {
                return _engine.Context.ExecuteSyncQuery(
                    new GetProceduralHairStrandParameterSetQuery(_proceduralHairStrandPath)
                );
            }

            /// <summary>
            /// Returns the parameter set of the hair group that contains the strand, reached
            /// through HairGroupPath; it supplies the parent-side value for each parameter.
            /// </summary>
            public ProceduralHairGroupParameterSet GetParent()
            {
                return _engine.Context.ExecuteSyncQuery(
                    new GetProceduralHairGroupParameterSetQuery(_proceduralHairStrandPath.HairGroupPath)
                );
            }

            /// <summary>
            /// Lists materials by the strand path's TransferableId rather than by the strand
            /// itself.
            /// </summary>
            public SharedHairMaterialPath[] GetAllMaterials()
            {
                return _engine.Context.ExecuteSyncQuery(
                    new GetAllMaterialsQuery(_proceduralHairStrandPath.TransferableId)
                );
            }

            /// <summary>
            /// Hands the discriminationKey string to the command unchanged, along with the
            /// modifier. For example, the Width parameter passes "Width" with a lambda that sets
            /// HairParameterSet.WidthScale.
            /// </summary>
            public void Set(string discriminationKey, System.Action<ProceduralHairParameterSet> modifier)
            {
                _engine.Context.ExecuteSyncCommand(
                    new ModifyProceduralHairStrandParameterSetCommand(
                        discriminationKey,
                        _proceduralHairStrandPath,
                        modifier
                    )
                );
            }

            /// <summary>
            /// Copies the engine curve's control points, maximum division and minimum distance into
            /// a Curve2 for the parameter view model.
            /// </summary>
            public Curve2 GetCurve()
            {
                var o = _engine.Context.ExecuteSyncQuery(
                    new GetHairStrandCurveQuery(_proceduralHairStrandPath)
                );
                // A null strand curve stays null rather than becoming an empty Curve2.
                return o is null ? null : new Curve2(o.RawControlPoints, o.MaxDivision, o.MinDistance);
            }
            /// <summary>
            /// Builds the parent-side Curve2 from the group curve at HairGroupPath, copying the
            /// same three fields as GetCurve.
            /// </summary>
            public Curve2 GetParentCurve()
            {
                var o = _engine.Context.ExecuteSyncQuery(
                    new GetHairGroupCurveQuery(_proceduralHairStrandPath.HairGroupPath)
                );
                return new Curve2(o.RawControlPoints, o.MaxDivision, o.MinDistance);
            }

            /// <summary>
            /// Does the reverse of GetCurve, turning a Curve2 back into the engine's Curve type
            /// before sending it.
            /// </summary>
            public void SetCurve(Curve2 curve2)
            {
                // Null maps to null, so passing null sends the command with no curve, matching the
                // null that GetCurve can return.
                var c = curve2 is null ? null : new Curve()
                {
                    RawControlPoints = curve2.RawControlPoints,
                    MaxDivision = curve2.MaxDivision,
                    MinDistance = curve2.MinDistance
                };
                // Sent synchronously, like every Accessor command, so the change is issued before
                // SetCurve returns.
                _engine.Context.ExecuteSyncCommand(
                    new SetHairStrandCurveCommand(
                        _proceduralHairStrandPath,
                        c
                    )
                );
            }

            /// <summary>
            /// Creates a material from the engine's default template body, overlay color, emission
            /// color and name; nothing in this method links the new material to this strand.
            /// </summary>
            public void CreateNewSharedHairMaterial()
            {
                _engine.Context.ExecuteSyncCommand(new CreateMaterialCommand(
                    Engine.Model.DefaultHairMaterialParameters.HairMaterialTemplateBody,
                    Engine.Model.DefaultHairMaterialParameters.OverlayColor,
                    Engine.Model.DefaultHairMaterialParameters.EmissionColor,
                    Engine.Model.DefaultHairMaterialParameters.MaterialName
                ));
            }

            /// <summary>
            /// Duplicates whichever shared material path the parameter view model passes in, which
            /// need not be the one the strand currently uses.
            /// </summary>
            public void DuplicateSharedHairMaterial(SharedHairMaterialPath materialPath)
            {
                _engine.Context.ExecuteSyncCommand(new DuplicateMaterialCommand(
                    materialPath
                ));
            }
        }
    }
}
