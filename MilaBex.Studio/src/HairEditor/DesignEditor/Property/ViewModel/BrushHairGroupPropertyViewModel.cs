/*
 * Builds the property panel for a single brush hair group and keeps it in step with the engine.
 * The constructor stores the engine and the path, builds the groups once through CreateGroups, and
 * only then registers for engine updates. Each parameter's validator, getter and setter is a
 * lambda over one shared Accessor, so reads become synchronous queries and writes become
 * synchronous commands, all against the same path. When the engine reports a content update, the
 * view model first asks whether the path is still valid. If it is, every group is told to re-read;
 * if not, the view model unregisters and does nothing more.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel
{
    /// <summary>
    /// Property panel for one brush hair group. It builds four fixed groups (material, texture,
    /// hair shape with curve, and guide) whose getters and setters all go through one Accessor
    /// bound to the group path.
    /// </summary>
    public sealed class BrushHairGroupPropertyViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
    {
        /// <summary>
        /// Kept only for the validity check and the listener removal in
        /// OnTransferableContentUpdated; the parameter lambdas reach the engine through the
        /// Accessor instead.
        /// </summary>
        private readonly Engine.Model _engine;
        /// <summary>
        /// The same path is also captured by the Accessor, so the panel's validity check and every
        /// parameter read or write refer to one group.
        /// </summary>
        private readonly BrushHairGroupPath _brushHairGroupPath;
        /// <summary>
        /// Always exactly four groups, in the order CreateGroups returns them: material, texture
        /// parameters, hair parameters, guide parameters.
        /// </summary>
        private readonly GroupViewModel[] _groups;
        /// <summary>
        /// Returns the stored array itself rather than a new sequence, so callers enumerate the
        /// same group instances that OnTransferableContentUpdated notifies.
        /// </summary>
        public override IEnumerable<GroupViewModel> Groups {
            get {
                return this._groups;
            }
        }

        /// <summary>
        /// Apart from resources, which also goes to the base class, these arguments are only passed
        /// through to CreateGroups; the engine and the path are the only ones kept as fields.
        /// </summary>
        public BrushHairGroupPropertyViewModel(BindableResources resources,
                                               GlobalBus globalBus,
                                               CurrentFileViewModel currentFileViewModel,
                                               DesignEditor.ViewModel designEditor,
                                               HairEditor.Model hairEditor,
                                               Engine.Model engine,
                                               Engine.ViewModel engineViewModel,
                                               BrushHairGroupPath brushHairGroupPath) :
            base(resources)
        {
            this._engine = engine;
            this._brushHairGroupPath = brushHairGroupPath;
            // The groups are built once and never rebuilt, so every parameter keeps reading the
            // same path for the life of this view model.
            this._groups = CreateGroups(resources, globalBus, currentFileViewModel, designEditor, hairEditor, engine, engineViewModel, brushHairGroupPath);

            // Registration comes last, so by the time OnTransferableContentUpdated runs, _groups
            // is already set. The listener then stays registered until an update arrives after the
            // path has become invalid.
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Static because it uses no instance state: everything comes in as arguments. The
        /// parameter lambdas capture only the local accessor, not this view model.
        /// </summary>
        private static GroupViewModel[] CreateGroups(BindableResources resources,
                                              GlobalBus globalBus,
                                              CurrentFileViewModel currentFileViewModel,
                                              DesignEditor.ViewModel designEditor,
                                              HairEditor.Model hairEditor,
                                              Engine.Model engine,
                                              Engine.ViewModel engineViewModel,
                                              BrushHairGroupPath brushHairGroupPath)
        {
            // The guide reference is taken once, when the panel is built, and reused for every
            // guide command made from it.
            Accessor accessor = new Accessor(engine, brushHairGroupPath, engineViewModel.GetHairGuideReference());

            // One material parameter. The getter turns the stored material reference into a shared
            // material path, and the setter turns the chosen path back with
            // GetHairMaterialReference and records it under the "Material" key. The list, create
            // and duplicate callbacks work on the transferable's shared materials and leave this
            // group's reference unchanged. This group passes isMaterialGroup as true and the guide
            // group passes false; the texture and hair groups omit it and take GroupViewModel's
            // default.
            GroupViewModel materialGroup = new GroupViewModel(
                resources    : resources,
                headerTranslationKey  : "Material",            
                parameterItems     : new ParameterViewModelBase[] {
                    new MaterialParameterViewModel(
                        resources                : resources, 
                        globalBus                : globalBus,
                        currentFileViewModel     : currentFileViewModel,
                        designEditor             : designEditor,
                        hairEditor               : hairEditor,
                        translationKey              : "Material",
                        engine                   : engine,
                        validator             : () => accessor.Validate(),
                        getter                   : () => accessor.Get().HairMaterialReference.ToSharedHairMaterialPath(),
                        setter                   : v => accessor.Set("Material", (s) => s.HairMaterialReference = v.GetHairMaterialReference()),
                        allGetter          : () => accessor.GetAllMaterials(),
                        creator : () => accessor.CreateNewSharedHairMaterial(),
                        duplicator : (materialPath) => accessor.DuplicateSharedHairMaterial(materialPath)
                    )
                },
                isMaterialGroup     : true
            );

            // Three floats shown with three decimal digits: width scale from 1 to 5, height
            // distortion from -1 to 1, and offset from 0 to 1. The "Offset" label edits
            // TextureOffsetX under the history key "TextureOffsetX", so label and key differ. The
            // guide group reuses the same "Offset" label for a different field, keyed
            // "GuideOffset".
            GroupViewModel textureParameterShapeGroup = new GroupViewModel(
                resources    : resources,
                headerTranslationKey  : "TextureParameters",            
                parameterItems     : new ParameterViewModelBase[] {
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "TextureWidthScale",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().TextureParameterSet.TextureWidthScale,
                        setter       : v => accessor.Set("TextureWidthScale", (s) => s.TextureParameterSet.TextureWidthScale = v),
                        minValue          : 1.0f,
                        maxValue          : 5.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "TextureHeightDistortion",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().TextureParameterSet.TextureHeightDistortion,
                        setter       : v => accessor.Set("TextureHeightDistortion", (s) => s.TextureParameterSet.TextureHeightDistortion = v),
                        minValue          : -1.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "Offset",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().TextureParameterSet.TextureOffsetX,
                        setter       : v => accessor.Set("TextureOffsetX", (s) => s.TextureParameterSet.TextureOffsetX = v),
                        minValue          : 0.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    )
                }
            );

            // Position offsets X and Y go through SetPositionOffset, whose modifier receives the
            // hair parameter set directly, each with its own key. Width and thickness scale run
            // from 0.01 to 3, twist amplitude from -5 to 5, and twist distortion from -0.2 to 0.2.
            // DivisionCount is an integer from 1 to 100. Cross section and curve get no range
            // here, and the curve alone reads and writes through its own query and command instead
            // of Get and Set.
            GroupViewModel hairParameterSetGroup = new GroupViewModel(
                resources    : resources,
                headerTranslationKey  : "HairParameters", 
                parameterItems     : new ParameterViewModelBase[] {
                    new FloatParameterViewModel(
                        resources    : resources, 
                        translationKey  : "PositionOffsetX",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.PositionOffsetX,
                        setter       : v => accessor.SetPositionOffset("PositionOffsetX", (s) => s.PositionOffsetX = v),
                        minValue          : -1.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(
                        resources    : resources, 
                        translationKey  : "PositionOffsetY",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.PositionOffsetY,
                        setter       : v => accessor.SetPositionOffset("PositionOffsetY", (s) => s.PositionOffsetY = v),
                        minValue          : -1.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "WidthScale",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.WidthScale,
                        setter       : v => accessor.Set("WidthScale", (s) => s.HairParameterSet.WidthScale = v),
                        minValue          : 0.01f,
                        maxValue          : 3.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "ThicknessScale",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.ThicknessScale,
                        setter       : v => accessor.Set("ThicknessScale", (s) => s.HairParameterSet.ThicknessScale = v),
                        minValue          : 0.01f,
                        maxValue          : 3.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "TwistAmplitude",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.TwistAmplitude,
                        setter       : v => accessor.Set("TwistAmplitude", (s) => s.HairParameterSet.TwistAmplitude = v),
                        minValue          : -5.0f,
                        maxValue          : 5.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "TwistDistortion",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.TwistDistortion,
                        setter       : v => accessor.Set("TwistDistortion", (s) => s.HairParameterSet.TwistDistortion = v),
                        minValue          : -0.2f,
                        maxValue          : 0.2f,
                        numberDecimalDigits       : 3
                    ),
                    new IntParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "DivisionCount",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.DivisionCount,
                        setter       : v => accessor.Set("DivisionCount", (s) => s.HairParameterSet.DivisionCount = v),
                        minValue          : 1,
                        maxValue          : 100
                    ),
                    new CrossSectionParameterViewModel(    
                        resources    : resources, 
                        translationKey  : "CrossSection",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().HairParameterSet.CrossSection,
                        setter       : v => accessor.Set("CrossSection", (s) => s.HairParameterSet.CrossSection = v)
                    ),
                    new CurveParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "Curve",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.GetCurve(),
                        setter       : v => accessor.SetCurve(v)
                    )
                }
            );

            // Every edit here goes through SetGuide, which carries the guide reference. The three
            // reset buttons share the history key "AlignHead", and each sets only its own reset
            // flag to true. Height runs from 0.1 to 1, offset from 0 to 0.05, and front and side
            // fitness from 0 to 1, all with three decimal digits.
            GroupViewModel guideParameterSetGroup = new GroupViewModel(
                resources    : resources,
                headerTranslationKey  : "GuideParameters", 
                parameterItems     : new ParameterViewModelBase[] {
                    new GizmoResetButtonParameterViewModel(
                        resources        : resources,
                        resetPositionTranslationKey    : "ResetPosition",
                        resetRotateTranslationKey : "ResetRotate",
                        resetScaleTranslationKey  : "ResetScale", 
                        validator      : () => accessor.Validate(), 
                        onResetPositionClick         : () =>accessor.SetGuide("AlignHead", s => s.ResetPosition = true),
                        onResetRotateClick         : () =>accessor.SetGuide("AlignHead", s => s.ResetRotate = true),
                        onResetScaleClick       : () =>accessor.SetGuide("AlignHead", s => s.ResetScale = true),
                        designEditor      : designEditor
                     ),
                    new FloatParameterViewModel(
                        resources    : resources, 
                        translationKey  : "Height",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().GuideParameterSet.Height,
                        setter       : v => accessor.SetGuide("GuideHeight", s => s.Height = v),
                        minValue          : 0.1f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "Offset",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().GuideParameterSet.Offset,
                        setter       : v => accessor.SetGuide("GuideOffset", (s) => s.Offset = v),
                        minValue          : 0.0f,
                        maxValue          : 0.05f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "FrontFitness",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().GuideParameterSet.FrontFitness,
                        setter       : v => accessor.SetGuide("FrontFitness", (s) => s.FrontFitness = v),
                        minValue          : 0.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    ),
                    new FloatParameterViewModel(           
                        resources    : resources, 
                        translationKey  : "SideFitness",
                        validator : () => accessor.Validate(),
                        getter       : () => accessor.Get().GuideParameterSet.SideFitness,
                        setter       : v => accessor.SetGuide("SideFitness", (s) => s.SideFitness = v),
                        minValue          : 0.0f,
                        maxValue          : 1.0f,
                        numberDecimalDigits       : 3
                    )
                },
                isMaterialGroup         : false
            );

            // This order sets both the order in which Groups yields the groups and the order in
            // which OnTransferableContentUpdated notifies them.
            return new GroupViewModel[] { 
                materialGroup, 
                textureParameterShapeGroup, 
                hairParameterSetGroup,
                guideParameterSetGroup
            };
        }

        /// <summary>
        /// Any engine update, for any transferable, makes every group re-read its values. Once the
        /// path is invalid, the listener is removed and nothing is refreshed.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId,
                                                 TransferableContentType type,
                                                 ITransferableContentUpdatedEventArgs eventArgs)
        {
            // The check runs before any group is notified, so no group is asked to re-read values
            // for a path the engine no longer reports as valid.
            if (!this._engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(this._brushHairGroupPath)))
            {
                // The listener removes itself from inside the callback, so it receives no later
                // updates; the groups are left as they are, not cleared or rebuilt.
                this._engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }
            // Each group is notified in array order; what each one re-reads is up to
            // GroupViewModel and its parameter items.
            foreach (var group in this._groups)
            {
                group.NotifyUpdated();
            }
        }

        /// <summary>
        /// Wraps the engine queries and commands for one group path. Every call is synchronous, and
        /// every edit is a history command.
        /// </summary>
        private sealed class Accessor
        {
            private readonly Engine.Model _engine;
            private readonly BrushHairGroupPath _brushHairGroupPath;
            /// <summary>
            /// Fetched once by CreateGroups and not fetched again per command, so every SetGuide
            /// call sends this same reference for the life of the panel.
            /// </summary>
            private readonly GuideUtil.Reference _guideReference;
            /// <summary>
            /// Only stores its arguments and makes no query, so building an Accessor does not
            /// itself touch the engine or check the path.
            /// </summary>
            public Accessor(Engine.Model engine,
                            BrushHairGroupPath brushHairGroupPath,
                            GuideUtil.Reference guideReference)
            {
                this._engine = engine;
                this._brushHairGroupPath = brushHairGroupPath;
                this._guideReference = guideReference;
            }
            /// <summary>
            /// Passed as the validator of every parameter item; it runs the same validity query the
            /// outer view model makes before refreshing.
            /// </summary>
            public bool Validate()
            {
                return this._engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(this._brushHairGroupPath));
            }
            /// <summary>
            /// Returns the whole parameter set on each call, and each getter takes one field from
            /// it. Reading all eight Get-based values of the hair group therefore takes eight
            /// separate queries.
            /// </summary>
            public BrushHairGroupParameterSet Get()
            {
                return this._engine.Context.ExecuteSyncQuery(new GetBrushHairGroupParameterSetQuery(this._brushHairGroupPath));
            }
            /// <summary>
            /// Feeds the material parameter's allGetter, so the picker is filled from this list.
            /// </summary>
            public SharedHairMaterialPath[] GetAllMaterials()
            {
                // Lists the materials available to this group's transferable, not to this group
                // alone.
                return this._engine.Context.ExecuteSyncQuery(new GetAllMaterialsQuery(_brushHairGroupPath.TransferableId));
            }
            /// <summary>
            /// The discrimination key names the edited field, such as "WidthScale", so the history
            /// can tell edits of different fields apart; the modifier changes the parameter set in
            /// place.
            /// </summary>
            public void Set(string discriminationKey, Action<BrushHairGroupParameterSet> modifier)
            {
                // The modifier is handed to the command rather than run here, so the change to the
                // parameter set happens inside the command that the history records.
                this._engine.Context.ExecuteSyncCommand(new ModifyBrushHairGroupParameterSetCommand(discriminationKey,
                                                                                                    this._brushHairGroupPath,
                                                                                                    modifier));
            }
            /// <summary>
            /// Unlike Set, the modifier receives only the hair parameter set, and the edit is sent
            /// as its own position-offset command type. X and Y both use it, under the keys
            /// "PositionOffsetX" and "PositionOffsetY".
            /// </summary>
            public void SetPositionOffset(string discriminationKey, Action<BrushHairGroupHairParameterSet> modifier)
            {
                this._engine.Context.ExecuteSyncCommand(new ModifyBrushHairGroupPositionOffsetParameterCommand(discriminationKey,
                                                                                                    this._brushHairGroupPath,
                                                                                                    modifier));
            }
            public Curve2 GetCurve()
            {
                // Reads the curve through its own query rather than through Get, so curve reads
                // never fetch the whole parameter set.
                var curve = this._engine.Context.ExecuteSyncQuery(new GetHairGroupCurveQuery(this._brushHairGroupPath));
                // Copies the stored curve into the Curve2 form the curve editor uses, carrying its
                // control points, division limit and minimum distance unchanged.
                return new Curve2(curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
            }
            public void SetCurve(Curve2 curve2)
            {
                // The curve is rebuilt field by field from the editor's value before being sent,
                // so the command receives a new Curve object.
                var val = new CyveZo.Common.Types.Curve 
                { 
                    RawControlPoints = curve2.RawControlPoints,
                    MaxDivision = curve2.MaxDivision,
                    MinDistance = curve2.MinDistance,
                };
                // No discrimination key is passed here, unlike Set, SetPositionOffset and
                // SetGuide; the curve command takes only the path and the new curve.
                this._engine.Context.ExecuteSyncCommand(new SetHairGroupCurveCommand(this._brushHairGroupPath, val));
            }
            public void SetGuide(string discriminationKey, Action<GuideParameterSet> modifier)
            {
                // Same pattern as Set, with the guide reference added as a fourth argument so each
                // guide edit is tied to the reference taken when the panel was built.
                this._engine.Context.ExecuteSyncCommand(new ModifyBrushHairGroupGuideParameterCommand(discriminationKey,
                                                                                                      this._brushHairGroupPath,
                                                                                                      modifier,
                                                                                                      this._guideReference));
            }
            /// <summary>
            /// Takes no arguments and returns nothing, so the new material's path is not available
            /// from this call; the picker's list only gains it through a later GetAllMaterials.
            /// </summary>
            public void CreateNewSharedHairMaterial()
            {
                // A new material always starts from the engine's default hair parameters; this
                // group is not switched over to it here.
                this._engine.Context.ExecuteSyncCommand(new CreateMaterialCommand(Engine.Model.DefaultHairMaterialParameters.HairMaterialTemplateBody,
                                                                                  Engine.Model.DefaultHairMaterialParameters.OverlayColor,
                                                                                  Engine.Model.DefaultHairMaterialParameters.EmissionColor,
                                                                                  Engine.Model.DefaultHairMaterialParameters.MaterialName));
            }
            /// <summary>
            /// The path is whatever the material parameter passes to its duplicator callback, which
            /// forwards it unchanged; it need not be this group's current material.
            /// </summary>
            public void DuplicateSharedHairMaterial(SharedHairMaterialPath materialPath)
            {
                // Duplicates the given shared material only; the group keeps its current material
                // reference.
                this._engine.Context.ExecuteSyncCommand(new DuplicateMaterialCommand(materialPath));
            }
        }
    }
}
