/*
 * Builds the property panel for the brush parameters of one brush hair group. The panel has three
 * fixed groups: material, texture and hair parameters. Each parameter view model is wired to
 * delegates on a shared Accessor. Current values are read from and written to the
 * BrushParameterModel. Parent values come from fresh engine queries on the group path, and
 * Validate checks that path. The view model listens for transferable content updates. On each
 * update it either refreshes every group or, once the path is no longer valid, unregisters itself.
 * Only material creation and duplication reach the engine as commands.
 */
using System;
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.BrushMode.Model;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Curve = CyveZo.Common.Types.Curve;

namespace MilaBex.Studio.HairEditor.DesignEditor.BrushMode.ViewModel
{
    public sealed class BrushParameterViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;

        private readonly BrushHairGroupPath _brushHairGroupPath;

        /// <summary>
        /// Built once in the constructor and never replaced. Groups exposes this same array.
        /// </summary>
        private readonly GroupViewModel[] _groups;
        public override IEnumerable<GroupViewModel> Groups => _groups;

        public BrushParameterViewModel(BindableResources resources, GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel, DesignEditor.ViewModel designEditor,
            HairEditor.Model hairEditor,
            Engine.Model engine, BrushHairGroupPath brushHairGroupPath, BrushParameterModel model) : base(resources)
        {
            _engine = engine;
            _brushHairGroupPath = brushHairGroupPath;
            _groups = CreateGroups(resources, globalBus, currentFileViewModel, designEditor, hairEditor, engine,
                brushHairGroupPath, model);
            // This registration is removed only inside OnTransferableContentUpdated, and only
            // after the path has become invalid.
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        private static GroupViewModel[] CreateGroups(BindableResources resources, GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel, DesignEditor.ViewModel designEditor,
            HairEditor.Model hairEditor, Engine.Model engine, BrushHairGroupPath brushHairGroupPath,
            BrushParameterModel model)
        {
            // One accessor is shared by every delegate below, so all parameters read and write the
            // same model and query the same group path.
            Accessor accessor = new Accessor(engine, brushHairGroupPath, model);

            return new[]
            {
                new GroupViewModel(resources, "Material",
                    new ParameterViewModelBase[]
                    {
                        new OverridingMaterialParameterViewModel(resources, globalBus, currentFileViewModel,
                            designEditor, hairEditor, "Material", engine,
                            accessor.Validate,
                            () => accessor.Get().MaterialId?.ToSharedHairMaterialPath(),
                            () => accessor.GetParent().HairMaterialReference.ToSharedHairMaterialPath(),
                            () => accessor.GetAllMaterials(),
                            v =>
                            {
                                // Converts the selected shared path back to a reference. Choosing
                                // null sets MaterialId to null.
                                accessor.Set(s =>
                                {
                                    s.MaterialId = v?.GetHairMaterialReference();
                                });
                            },
                            () => { accessor.CreateNewSharedHairMaterial(); },
                            v => { accessor.DuplicateSharedHairMaterial(v); })
                    },
                    true),
                new GroupViewModel(resources, "TextureParameters", new ParameterViewModelBase[]
                {
                    new OverridingFloatParameterViewModel(resources, "TextureWidthScale",
                        accessor.Validate, () => accessor.Get().TextureWidthScale,
                        () => accessor.GetParent().TextureParameterSet.TextureWidthScale, v =>
                        {
                            // Like every setter here, this writes straight into the model through
                            // Accessor.Set, with no engine command.
                            accessor.Set((s) =>
                            {
                                s.TextureWidthScale = v;
                            });
                        }, 1, 5, 3, false),
                    new OverridingFloatParameterViewModel(resources, "TextureHeightDistortion",
                        accessor.Validate, () => accessor.Get().TextureHeightDistortion,
                        () => accessor.GetParent().TextureParameterSet.TextureHeightDistortion, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.TextureHeightDistortion = v;
                            });
                        }, -1, 1, 3, false),
                    new OverridingFloatParameterViewModel(resources, "Offset",
                        accessor.Validate, () => accessor.Get().TextureOffsetX,
                        () => accessor.GetParent().TextureParameterSet.TextureOffsetX, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.TextureOffsetX = v;
                            });
                        }, 0.0f, 1.0f, 3, false)
                }, false),
                new GroupViewModel(resources, "HairParameters", new ParameterViewModelBase[]
                {
                    new OverridingFloatParameterViewModel(resources, "Width",
                        accessor.Validate, () => accessor.Get().WidthScale,
                        () => accessor.GetParent().HairParameterSet.WidthScale, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.WidthScale = v;
                            });
                        }, 0.01f, 0.1f, 3, false),
                    new OverridingFloatParameterViewModel(resources, "Thickness", accessor.Validate,
                        () => accessor.Get().ThicknessScale,
                        () => accessor.GetParent().HairParameterSet.ThicknessScale, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.ThicknessScale = v;
                            });
                        }, 0.01f, 0.1f, 3, false),
                    new OverridingFloatParameterViewModel(resources, "TwistAmplitude",
                        accessor.Validate, () => accessor.Get().TwistAmplitude,
                        () => accessor.GetParent().HairParameterSet.TwistAmplitude, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.TwistAmplitude = v;
                            });
                        }, -5, 5, 3, false),
                    new OverridingFloatParameterViewModel(resources, "TwistDistortion",
                        accessor.Validate, () => accessor.Get().TwistDistortion,
                        () => accessor.GetParent().HairParameterSet.TwistDistortion, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.TwistDistortion = v;
                            });
                        }, -0.2f, 0.2f, 3, false),
                    new OverridingIntParameterViewModel(resources, "DivisionCount",
                        accessor.Validate, () => accessor.Get().DivisionCount,
                        () => accessor.GetParent().HairParameterSet.DivisionCount, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.DivisionCount = v;
                            });
                        }, 1, 100, false),
                    new OverridingCrossSectionParameterViewModel(resources, "CrossSection", accessor.Validate,
                        () => accessor.Get().CrossSection,
                        () => accessor.GetParent().HairParameterSet.CrossSection, v =>
                        {
                            accessor.Set((s) =>
                            {
                                s.CrossSection = v;
                            });
                        }),
                    new OverridingCurveParameterViewModel(resources, "Curve", accessor.Validate,
                        () => accessor.GetCurve(),
                        () => accessor.GetParentCurve(), v => { accessor.SetCurve(v); })
                }, false),
            };
        }

        /// <summary>
        /// The arguments are ignored, so any transferable content update triggers the validity
        /// check and a refresh.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            // The getters query the engine with this path, so the group is checked before anything
            // is refreshed. Once the path is invalid, the listener removes itself and later
            // updates no longer reach it.
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_brushHairGroupPath)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            foreach (GroupViewModel group in _groups)
            {
                // Each group is told to refresh so its parameters re-read their current and parent
                // values through the accessor.
                group.NotifyUpdated();
            }
        }

        /// <summary>
        /// Adapts the model and the engine to the delegate shapes the parameter view models take,
        /// and closes over one group path.
        /// </summary>
        private sealed class Accessor
        {
            private readonly Engine.Model _engine;
            private readonly BrushHairGroupPath _brushHairGroupPath;

            private readonly BrushParameterModel _model;

            public Accessor(Engine.Model engine, BrushHairGroupPath brushHairGroupPath, BrushParameterModel model)
            {
                _engine = engine;
                _brushHairGroupPath = brushHairGroupPath;
                _model = model;
            }

            public bool Validate()
            {
                return _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_brushHairGroupPath));
            }

            public BrushParameterModel Get()
            {
                // Returns the live model instance, so the getters always see the latest values
                // written by Set.
                return _model;
            }

            public BrushHairGroupParameterSet GetParent()
            {
                // Runs a new query on every call, so parent values reflect the engine's current
                // state for the group.
                return _engine.Context.ExecuteSyncQuery(new GetBrushHairGroupParameterSetQuery(_brushHairGroupPath));
            }

            public SharedHairMaterialPath[] GetAllMaterials()
            {
                // Materials are listed for the whole transferable that owns the path, not just for
                // this group.
                return _engine.Context.ExecuteSyncQuery(new GetAllMaterialsQuery(_brushHairGroupPath.TransferableId));
            }

            public void Set(Action<BrushParameterModel> modifier)
            {
                // The modifier runs directly on the model, with no validation or history.
                modifier(_model);
            }

            public Curve2 GetCurve()
            {
                // A missing model curve stays null and is not replaced by the parent curve.
                Curve? curve = _model.HairWidthCurve;
                if (curve == null)
                {
                    return null;
                }
                return new Curve2(curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
            }

            public Curve2 GetParentCurve()
            {
                // The parent curve is converted without a null check, unlike GetCurve.
                Curve curve = _engine.Context.ExecuteSyncQuery(new GetHairGroupCurveQuery(_brushHairGroupPath));
                return new Curve2(curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
            }

            public void SetCurve(Curve2 curve2)
            {
                // This reverses GetCurve. A null Curve2 clears the model curve, and otherwise the
                // three fields are assigned into a new Curve.
                var curve = (curve2 == null) ? null : new Curve
                {
                    RawControlPoints = curve2.RawControlPoints,
                    MaxDivision = curve2.MaxDivision,
                    MinDistance = curve2.MinDistance
                };
                _model.HairWidthCurve = curve;
            }

            public void CreateNewSharedHairMaterial()
            {
                // Creates a material from the Engine.Model default parameters. The model's
                // MaterialId is left unchanged.
                _engine.Context.ExecuteSyncCommand(new CreateMaterialCommand(Engine.Model.DefaultHairMaterialParameters.HairMaterialTemplateBody, Engine.Model.DefaultHairMaterialParameters.OverlayColor, Engine.Model.DefaultHairMaterialParameters.EmissionColor,Engine.Model.DefaultHairMaterialParameters.MaterialName));
            }

            public void DuplicateSharedHairMaterial(SharedHairMaterialPath materialPath)
            {
                // Duplicates the given material through the engine. MaterialId is left unchanged
                // here too.
                _engine.Context.ExecuteSyncCommand(new DuplicateMaterialCommand(materialPath));
            }
        }
    }
}
