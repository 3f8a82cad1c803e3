/*
 * View models for configuration sliders backed by blend-shape parameters of the transferable group
 * of a given type. The single version maps one blend-shape path onto a 0 to 100 slider, and the
 * combined version drives a negative and a positive path from a -100 to 100 slider, handing the
 * pair to its base class through NegativeModelValue, PositiveModelValue and
 * SetNegativeAndPositiveModelValue. The group ID is looked up by type on every access, so each
 * call uses whichever group has that type at the time. Reads go through
 * GetBlendShapeTransformParameterQuery and writes through SetBlendShapeTransformParameterCommand,
 * both run synchronously on the Context; UpdateValue pulls model values into the bound values
 * without issuing a command.
 */
using MilaBex.UI;
using UnityEngine;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using IBlendShapeTransformPath = CyveZo.Common.TransferableTypes.Path.IBlendShapeTransformPath;

namespace MilaBex.Studio.ModelConfiguration
{
	public sealed class BlendShapeTransformParameterViewModel : SingleParameterViewModel, IParameterViewModel
	{
		private readonly Context _context;
		private readonly string _transferableGroupType;
		private readonly IBlendShapeTransformPath _path;

		/// <summary>
		/// The slider for a single blend-shape weight is bounded at 0 to 100.
		/// </summary>
		public override float MinValue => 0;
		public override float MaxValue => 100;

		public BlendShapeTransformParameterViewModel(BindableResources resources, Context context, string transferableGroupType, IBlendShapeTransformPath path, string name, string translationKey) : base(resources, name, translationKey)
		{
			_context = context;
			_transferableGroupType = transferableGroupType;
			_path = path;
		}

		protected override float ModelValue
		{
			get
			{
				var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
				if (transferableGroupId == null)
				{
					Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
					// A missing group is logged and read as 0, the slider's minimum, rather than
					// throwing.
					return 0;
				}
				return _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _path));
			}
			set
			{
				var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
				if (_context.IsModifyingEditingModel)
				{
					return; // モデル更新中は他の処理を受け付けない。
				}
				// The new weight is sent as a one-element array of path/value pairs; the combined
				// class sends the same command with two entries.
				_context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.SetBlendShapeTransformParameterCommand(transferableGroupId, new[]
				{
					new System.Collections.Generic.KeyValuePair<IBlendShapeTransformPath, float>(_path, value),
				}, false));
			}
		}

		/// <summary>
		/// 内部のValueを更新する。
		/// </summary>
		public void UpdateValue()
		{
			// TransferableGroup取得
			var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
			// Without a group the bound Value is left as it was rather than reset.
			if (transferableGroupId == null)
			{
				Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
				return;
			}

			// 値取得
			Value = _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _path));
		}
	}

	public sealed class CombinedBlendShapeTransformParameterViewModel : CombinedParameterViewModel, IParameterViewModel
	{
		private readonly Context _context;
		private readonly string _transferableGroupType;
		private readonly IBlendShapeTransformPath _negativeBlendShapePath;
		private readonly IBlendShapeTransformPath _positiveBlendShapePath;

		/// <summary>
		/// The combined slider spans -100 to 100, while each of its two paths is read and written
		/// through the members below.
		/// </summary>
		public override float MinValue => -100;
		public override float MaxValue => 100;

		public CombinedBlendShapeTransformParameterViewModel(BindableResources resources, Context context, string transferableGroupType, IBlendShapeTransformPath negativeBlendShapePath, IBlendShapeTransformPath positiveBlendShapePath, string name, string translationKey) : base(resources, name, translationKey)
		{
			_context = context;
			_transferableGroupType = transferableGroupType;
			_negativeBlendShapePath = negativeBlendShapePath;
			_positiveBlendShapePath = positiveBlendShapePath;
		}

		protected override float NegativeModelValue
		{
			get
			{
				var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
				if (transferableGroupId == null)
				{
					Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
					// A missing group reads as 0 for this side, and likewise for the positive
					// side.
					return 0;
				}
				return _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _negativeBlendShapePath));
			}
		}

		protected override float PositiveModelValue
		{
			get
			{
				var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
				if (transferableGroupId == null)
				{
					Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
					return 0;
				}
				return _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _positiveBlendShapePath));
			}
		}

		protected override void SetNegativeAndPositiveModelValue(float negativeValue, float positiveValue)
		{
			// Both sides go into one command so they change together; a missing group skips the
			// write entirely.
			var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
			if (transferableGroupId == null)
			{
				Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
				return;
			}
			// This dictionary is built before the modifying check, so it is dropped unused when
			// that check returns.
			var setValue = new System.Collections.Generic.Dictionary<IBlendShapeTransformPath, float>
					{
						{_negativeBlendShapePath, negativeValue},
						{_positiveBlendShapePath, positiveValue},
					};
			if (_context.IsModifyingEditingModel)
			{
				return; // モデル更新中は他の処理を受け付けない。
			}
			_context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.SetBlendShapeTransformParameterCommand(transferableGroupId, setValue, false));
		}

		/// <summary>
		/// 内部のValueを更新する。
		/// </summary>
		public void UpdateValue()
		{
			// TransferableGroup取得
			var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
			if (transferableGroupId == null)
			{
				Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
				return;
			}
			// The parameter map serves only to confirm that both edit keys exist before the values
			// are queried.
			var parameters = _context.GetParametersForTransferableGroup(transferableGroupId);

			// 値取得
			string negativeKey = MilaBex.Studio.Util.BlendShapeTransformPathUtil.GetBlendShapeEditKey(_negativeBlendShapePath);
			string positiveKey = MilaBex.Studio.Util.BlendShapeTransformPathUtil.GetBlendShapeEditKey(_positiveBlendShapePath);
			// If either key is missing nothing is assigned, so one side is never refreshed without
			// the other.
			if (!parameters.ContainsKey(negativeKey))
			{
				Debug.LogWarningFormat("Parameter {0} not found", negativeKey);
				return;
			}
			if (!parameters.ContainsKey(positiveKey))
			{
				Debug.LogWarningFormat("Parameter {0} not found", positiveKey);
				return;
			}
			var valueNegative = _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _negativeBlendShapePath));
			var valuePositive = _context.ExecuteSyncQuery(new GetBlendShapeTransformParameterQuery(transferableGroupId, _positiveBlendShapePath));

			// セット
			NegativeValue = valueNegative;
			PositiveValue = valuePositive;
		}
	}
}
