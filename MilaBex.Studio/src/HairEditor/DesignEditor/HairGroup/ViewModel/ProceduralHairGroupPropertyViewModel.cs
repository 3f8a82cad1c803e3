/*
 * Builds the property panel for one procedural hair group as five fixed groups of parameter view
 * models. Every getter, setter and validity check in those groups goes through one private
 * Accessor, which turns each call into a synchronous query or command on the engine context for
 * the group's path. Reads are never cached: each getter queries the engine again. The view model
 * subscribes to transferable-content updates when it is constructed. On each update it checks that
 * the path still resolves: if so, it asks every group to refresh; if not, it unsubscribes for
 * good.
 */
using System;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using MilaBex.Studio.Engine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Curve = CyveZo.Common.Types.Curve;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel
{
	/// <summary>
	/// Exposes the groups to the base panel and listens for engine content changes so that the
	/// displayed values follow edits made elsewhere.
	/// </summary>
	public sealed class ProceduralHairGroupPropertyViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
	{
		/// <summary>
		/// Kept so that update callbacks can check the path and unsubscribe; the Accessor holds its
		/// own reference to the same engine.
		/// </summary>
		private readonly Engine.Model _engine;
		private readonly ProceduralHairGroupPath _proceduralHairGroupPath;
		/// <summary>
		/// Built once in the constructor and never replaced, so Groups always yields the same five
		/// instances in the same order.
		/// </summary>
		private readonly GroupViewModel[] _groups;

		public override System.Collections.Generic.IEnumerable<GroupViewModel> Groups => _groups;

		public ProceduralHairGroupPropertyViewModel(MilaBex.UI.BindableResources resources, GlobalBus globalBus, CurrentFileViewModel currentFileViewModel,  DesignEditor.ViewModel designEditor, HairEditor.Model hairEditor, Engine.Model engine, Engine.ViewModel engineViewModel, ProceduralHairGroupPath proceduralHairGroupPath) : base(resources)
		{
			_engine = engine;
			_proceduralHairGroupPath = proceduralHairGroupPath;

			// The groups are assigned before the listener is registered on the next line, so
			// _groups is already set when any update callback runs.
			_groups = CreateGroups(resources, globalBus, currentFileViewModel, designEditor, hairEditor, engine, engineViewModel, proceduralHairGroupPath);

			engine.AddTransferableContentUpdatedEventListener(this);
		}

		private static GroupViewModel[] CreateGroups(MilaBex.UI.BindableResources resources, GlobalBus globalBus, CurrentFileViewModel currentFileViewModel, DesignEditor.ViewModel designEditor, HairEditor.Model hairEditor, Engine.Model engine, Engine.ViewModel engineViewModel, ProceduralHairGroupPath proceduralHairGroupPath)
		{
			// One Accessor is shared by every parameter below. The guide reference is read from
			// the engine view model only once, here, and is reused by every later guide command.
			var accessor = new Accessor(engine, proceduralHairGroupPath, engineViewModel.GetHairGuideReference());

			var materialParameters = new ParameterViewModelBase[] {
				new MaterialParameterViewModel (resources, globalBus, currentFileViewModel, designEditor, hairEditor, "Material", engine, accessor.Validate,
					getter: () => accessor.Get().HairMaterialReference.ToSharedHairMaterialPath (),
					setter: v => accessor.Set ("Material", s => {
						// The getter turns the stored reference into a shared material path, and
						// this setter turns the chosen path back into a reference. The true
						// argument is forwarded as reuseStrands.
						s.HairMaterialReference = v.GetHairMaterialReference ();
					}, true),
					allGetter: () => accessor.GetAllMaterials(),
					creator: () => accessor.CreateNewSharedHairMaterial(),
					duplicator: (v) => accessor.DuplicateSharedHairMaterial(v)
				)
			};

			// After each getter and setter come the lower and upper bounds, e.g. 1 to 5 for
			// TextureWidthScale. The label, the string key and the field do not always match: the
			// "Offset" entry writes TextureOffsetX.
			var textureParameters = new ParameterViewModelBase[]{
				new FloatParameterViewModel (resources, "TextureWidthScale", accessor.Validate, () => accessor.Get().TextureParameterSet.TextureWidthScale, v => accessor.Set ("TextureWidthScale", s => s.TextureParameterSet.TextureWidthScale = v, true), 1f, 5f, 3),
				new FloatParameterViewModel (resources, "TextureHeightDistortion", accessor.Validate, () => accessor.Get().TextureParameterSet.TextureHeightDistortion, v => accessor.Set ("TextureHeightDistortion", s => s.TextureParameterSet.TextureHeightDistortion = v, true), -1, 1, 3),
				new FloatParameterViewModel (resources, "Offset", accessor.Validate, () => accessor.Get().TextureParameterSet.TextureOffsetX, v => accessor.Set ("TextureOffsetX", s => s.TextureParameterSet.TextureOffsetX = v, true), 0, 1, 3),
			};
			// Every setter in this group passes reuseStrands as true. Curve is the exception
			// because it bypasses Set entirely.
			var hairParameters = new ParameterViewModelBase[]{
				new FloatParameterViewModel (resources, "WidthScale", accessor.Validate, () => accessor.Get().HairParameterSet.WidthScale, v => accessor.Set ("WidthScale", s => s.HairParameterSet.WidthScale = v, true), 0.01f, 3, 3),
				new FloatParameterViewModel (resources, "ThicknessScale", accessor.Validate, () => accessor.Get().HairParameterSet.ThicknessScale, v => accessor.Set ("ThicknessScale", s => s.HairParameterSet.ThicknessScale = v, true), 0.01f, 3, 3),
				new FloatParameterViewModel (resources, "TwistAmplitude", accessor.Validate, () => accessor.Get().HairParameterSet.TwistAmplitude, v => accessor.Set ("TwistAmplitude", s => s.HairParameterSet.TwistAmplitude = v, true), -5f, 5f, 3),
				new FloatParameterViewModel (resources, "TwistDistortion", accessor.Validate, () => accessor.Get().HairParameterSet.TwistDistortion, v => accessor.Set ("TwistDistortion", s => s.HairParameterSet.TwistDistortion = v, true), -0.2f, 0.2f, 3),
				new IntParameterViewModel (resources, "DivisionCount", accessor.Validate, () => accessor.Get().HairParameterSet.DivisionCount, v => accessor.Set ("DivisionCount", s => s.HairParameterSet.DivisionCount = v, true), 1, 100),
				new CrossSectionParameterViewModel (resources, "CrossSection", accessor.Validate, () => accessor.Get().HairParameterSet.CrossSection, v => accessor.Set ("CrossSection", s => s.HairParameterSet.CrossSection = v, true)),
				new CurveParameterViewModel (resources, "Curve", accessor.Validate, () => accessor.GetCurve (), v => accessor.SetCurve (v)),
			};
			// Guide values are written through SetGuide, which sends the guide reference captured
			// earlier and has no reuseStrands flag. The label "Offset" appears here as well, but
			// it edits GuideParameterSet.Offset.
			var guideParameters = new ParameterViewModelBase[]{
				new GizmoResetButtonParameterViewModel (resources, "ResetPosition", "ResetRotate", "ResetScale",
					accessor.Validate,
					() => {
						// Each reset runs two separate synchronous commands: it raises the flag,
						// then clears it. The stored flag therefore ends false after every press.
						// Without the second call it would stay true in the parameter set. All
						// three resets use the key "AlignHead".
						accessor.SetGuide ("AlignHead", s => s.ResetPosition = true);
						accessor.SetGuide ("AlignHead", s => s.ResetPosition = false);
					},
					() => {
						accessor.SetGuide ("AlignHead", s => s.ResetRotate = true);
						accessor.SetGuide ("AlignHead", s => s.ResetRotate = false);
					},
					() => {
						accessor.SetGuide ("AlignHead", s => s.ResetScale = true);
						accessor.SetGuide ("AlignHead", s => s.ResetScale = false);
					},
					designEditor),
				new FloatParameterViewModel (resources, "Height", accessor.Validate, () => accessor.Get().GuideParameterSet.Height, v => accessor.SetGuide ("GuideHeight", s => s.Height = v), 0.1f, 1, 3),
				new FloatParameterViewModel (resources, "Offset", accessor.Validate, () => accessor.Get().GuideParameterSet.Offset, v => accessor.SetGuide ("GuideOffset", s => s.Offset = v), 0, 0.05f, 3),
				new FloatParameterViewModel (resources, "FrontFitness", accessor.Validate, () => accessor.Get().GuideParameterSet.FrontFitness, v => accessor.SetGuide ("FrontFitness", s => s.FrontFitness = v), 0, 1, 3),
				new FloatParameterViewModel (resources, "SideFitness", accessor.Validate, () => accessor.Get().GuideParameterSet.SideFitness, v => accessor.SetGuide ("SideFitness", s => s.SideFitness = v), 0, 1, 3),
			};
			// HairCount is the only setter here that passes reuseStrands as false; every other
			// setter in this group passes true.
			var groupParameters = new ParameterViewModelBase[]{
				new FloatParameterViewModel (resources, "Length", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.Length, v => accessor.Set ("ProceduralLength", s => s.ProceduralFormParameterSet.Length = v, true), 0.1f, 1, 3),
				new FloatParameterViewModel (resources, "AngleForm", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.AngleFrom, v => accessor.Set ("AngleFrom", s => s.ProceduralFormParameterSet.AngleFrom = v, true), 0, 360f, 3),
				new FloatParameterViewModel (resources, "AngleWidth", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.AngleWidth, v => accessor.Set ("AngleWidth", s => s.ProceduralFormParameterSet.AngleWidth = v, true), 0, 360f, 3),
				new FloatParameterViewModel (resources, "UVCenterX", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.UvCenterX, v => accessor.Set ("UvCenterX", s => s.ProceduralFormParameterSet.UvCenterX = v, true), -1f, 1f, 3),
				new FloatParameterViewModel (resources, "UVCenterY", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.UvCenterY, v => accessor.Set ("UvCenterY", s => s.ProceduralFormParameterSet.UvCenterY = v, true), -1f, 1f, 3),
				new IntParameterViewModel (resources, "HairCount", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.HairCount, v => accessor.Set ("HairCount", s => s.ProceduralFormParameterSet.HairCount = v, false), 1, 20),
				new FloatParameterViewModel (resources, "GrowFrom", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.GrowFrom, v => accessor.Set ("GrowFrom", s => s.ProceduralFormParameterSet.GrowFrom = v, true), 0, 1, 3),
				new FloatParameterViewModel (resources, "ThicknessJitterAmplitude", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.ThicknessJitterAmplitude, v => accessor.Set ("ThicknessJitterAmplitude", s => s.ProceduralFormParameterSet.ThicknessJitterAmplitude = v, true), 0, 1, 3),
				new IntParameterViewModel (resources, "ThicknessJitterFrequency", accessor.Validate, () => (int)accessor.Get().ProceduralFormParameterSet.ThicknessJitterFrequency, v => accessor.Set ("ThicknessJitterFrequency", s => s.ProceduralFormParameterSet.ThicknessJitterFrequency = (float)v, true), 0, 100),
				new IntParameterViewModel (resources, "ThicknessJitterShift", accessor.Validate, () => (int)accessor.Get().ProceduralFormParameterSet.ThicknessJitterShift, v => accessor.Set ("ThicknessJitterShift", s => s.ProceduralFormParameterSet.ThicknessJitterShift =(float)v, true), 0, 100),
				new FloatParameterViewModel (resources, "PartingLength", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.PartingLength, v => accessor.Set ("PartingLength", s => s.ProceduralFormParameterSet.PartingLength = v, true), 0, 0.3f, 3),
				new FloatParameterViewModel (resources, "PartingAngle", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.PartingAngle, v => accessor.Set ("PartingAngle", s => s.ProceduralFormParameterSet.PartingAngle = v, true), 0, 180f, 3),
				new FloatParameterViewModel (resources, "PartingBias", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.PartingBias, v => accessor.Set ("PartingBias", s => s.ProceduralFormParameterSet.PartingBias = v, true), 0, 1, 3),
				new FloatParameterViewModel (resources, "TipsCurliness", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.TipsCurliness, v => accessor.Set ("TipsCurliness", s => s.ProceduralFormParameterSet.TipsCurliness = v, true), -0.9f, 0.9f, 3),
				new FloatParameterViewModel (resources, "FlowDirection", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.FlowDirection, v => accessor.Set ("FlowDirection", s => s.ProceduralFormParameterSet.FlowDirection = v, true), -360f, 360f, 3),
				new FloatParameterViewModel (resources, "FlowConvergence", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.FlowConvergence, v => accessor.Set ("FlowConvergence", s => s.ProceduralFormParameterSet.FlowConvergence = v, true), 0, 1, 3),
				new FloatParameterViewModel (resources, "FlowCurvePointDiff", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.FlowCurvePointDiff, v => accessor.Set ("FlowCurvePointDiff", s => s.ProceduralFormParameterSet.FlowCurvePointDiff = v, true), -60f, 60f, 3),
				new FloatParameterViewModel (resources, "FlowCurvePointT", accessor.Validate, () => accessor.Get().ProceduralFormParameterSet.FlowCurvePointT, v => accessor.Set ("FlowCurvePointT", s => s.ProceduralFormParameterSet.FlowCurvePointT = v, true), 0.3f, 0.7f, 3),
			};

			// Only the first group is flagged as the material group. Its position and that of the
			// other four are fixed by this array.
			return new GroupViewModel[] {
				new GroupViewModel (resources, "Material", materialParameters, isMaterialGroup: true),
				new GroupViewModel (resources, "TextureParameters", textureParameters, isMaterialGroup: false),
				new GroupViewModel (resources, "HairParameters", hairParameters, isMaterialGroup: false),
				new GroupViewModel (resources, "GuideParameters", guideParameters, isMaterialGroup: false),
				new GroupViewModel (resources, "HairGroupParameters", groupParameters, isMaterialGroup: false),
			};
		}

		/// <summary>
		/// None of the three arguments is inspected: every notification leads to the same path
		/// check. An invalid path stops the listener before any group refreshes, because refreshed
		/// getters would query a path that no longer resolves.
		/// </summary>
		public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
		{
			if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_proceduralHairGroupPath)))
			{
				// Unsubscribing here means a removed hair group gets no further notifications.
				_engine.RemoveTransferableContentUpdatedEventListener(this);
				return;
			}

			foreach (var group in _groups)
			{
				// Each group decides for itself how to refresh its parameters, which in turn read
				// fresh values through the Accessor.
				group.NotifyUpdated();
			}
		}

		/// <summary>
		/// Binds the engine, the hair group path and the guide reference together, so that each
		/// lambda in CreateGroups needs only one call. Every method is a single synchronous query
		/// or command.
		/// </summary>
		private sealed class Accessor
		{
			private readonly Engine.Model _engine;
			private readonly ProceduralHairGroupPath _proceduralHairGroupPath;
			private readonly GuideUtil.Reference _guideReference;

			public Accessor(Engine.Model engine, ProceduralHairGroupPath proceduralHairGroupPath, GuideUtil.Reference guideReference)
			{
				_engine = engine;
				_proceduralHairGroupPath = proceduralHairGroupPath;
				_guideReference = guideReference;
			}

			/// <summary>
			/// Passed as the validation delegate to every parameter. It runs the same query that
			/// OnTransferableContentUpdated uses to decide whether to unsubscribe.
			/// </summary>
			public bool Validate()
			{
				return _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_proceduralHairGroupPath));
			}

			/// <summary>
			/// Fetches the whole parameter set on every call. Each getter lambda then picks out one
			/// field, so reading N parameters costs N queries.
			/// </summary>
			public ProceduralHairGroupParameterSet Get()
			{
				return _engine.Context.ExecuteSyncQuery(new GetProceduralHairGroupParameterSetQuery(_proceduralHairGroupPath));
			}

			public SharedHairMaterialPath[] GetAllMaterials()
			{
				// Materials are listed for the path's TransferableId rather than for the hair
				// group itself.
				return _engine.Context.ExecuteSyncQuery(new GetAllMaterialsQuery(_proceduralHairGroupPath.TransferableId));
			}

			public void Set(string discriminationKey, Action<ProceduralHairGroupParameterSet> modifier, bool reuseStrands)
			{
				// The modifier is not run here. It is handed, together with the key and the
				// reuseStrands flag, to the command that the engine context executes.
				_engine.Context.ExecuteSyncCommand(new ModifyProceduralHairGroupParameterSetCommand(discriminationKey, _proceduralHairGroupPath, modifier, reuseStrands));
			}

			public Curve2 GetCurve()
			{
				var curve = _engine.Context.ExecuteSyncQuery(new GetHairGroupCurveQuery(_proceduralHairGroupPath));
				// Copies only the control points, the maximum division and the minimum distance
				// into the editor's Curve2.
				return new Curve2 (curve.RawControlPoints, curve.MaxDivision, curve.MinDistance);
			}

			public void SetCurve(Curve2 curve2)
			{
				// The reverse of GetCurve: builds a new Curve from the same three fields before
				// sending it as a command.
				var curve = new Curve (){
					RawControlPoints = curve2.RawControlPoints,
					MaxDivision = curve2.MaxDivision,
					MinDistance = curve2.MinDistance
				};
				_engine.Context.ExecuteSyncCommand(new SetHairGroupCurveCommand(_proceduralHairGroupPath, curve));
			}

			public void SetGuide (string discriminationKey, Action<GuideParameterSet> modifier) {
				// Mirrors Set for guide parameters, but also passes the guide reference, and no
				// strand-reuse flag exists for these edits.
				_engine.Context.ExecuteSyncCommand (new ModifyProceduralHairGroupGuideParameterCommand (discriminationKey, _proceduralHairGroupPath, modifier, _guideReference));
			}

			public void CreateNewSharedHairMaterial()
			{
				// Creates a material from the engine's default template body, colours and name.
				// The command receives no hair group path, so the new material is not assigned to
				// this group here.
				_engine.Context.ExecuteSyncCommand (new CreateMaterialCommand (Engine.Model.DefaultHairMaterialParameters.HairMaterialTemplateBody, 
					Engine.Model.DefaultHairMaterialParameters.OverlayColor, 
					Engine.Model.DefaultHairMaterialParameters.EmissionColor, 
					Engine.Model.DefaultHairMaterialParameters.MaterialName));
            }

			public void DuplicateSharedHairMaterial(SharedHairMaterialPath materialPath)
			{
				// Duplicates the material at the given path. As with creation, this group's
				// material reference is left unchanged.
				_engine.Context.ExecuteSyncCommand (new DuplicateMaterialCommand (materialPath));
            }
		}
	}
}
