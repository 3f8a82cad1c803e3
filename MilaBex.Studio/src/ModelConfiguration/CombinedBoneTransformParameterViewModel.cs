/*
 * Slider view model that drives a pair of bone-transform parameters, named by a negative and a
 * positive key, of the transferable group of a given type, on a -1 to 1 range. Unlike the
 * blend-shape classes it reads values directly from the map returned by
 * GetParametersForTransferableGroup and writes through Context.SetBoneTransformParameter. The
 * group is looked up by type on each access; a missing group is logged, reads return 0, and writes
 * and refreshes are skipped.
 */
using MilaBex.Studio.Util;
using UnityEngine;
using MilaBex.UI;
using CyveZo.Editing;

namespace MilaBex.Studio.ModelConfiguration
{
	public sealed class CombinedBoneTransformParameterViewModel : CombinedParameterViewModel, IParameterViewModel
	{
		private readonly Context _context;
		private readonly string _transferableGroupType;
		private readonly string _keyNegative;
		private readonly string _keyPositive;

		public override float MinValue => -1;
		public override float MaxValue => 1;

		public CombinedBoneTransformParameterViewModel(BindableResources resources, Context context, string transferableGroupType, string keyNegative, string keyPositive, string name, string translateKey) : base(resources, name, translateKey)
		{
			_context = context;
			_transferableGroupType = transferableGroupType;
			_keyNegative = keyNegative;
			_keyPositive = keyPositive;
		}

		protected override float NegativeModelValue
		{
			get
			{
				var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
				if (transferableGroupId == null)
				{
					Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
					return 0;
				}
				// Indexes the parameter map by the negative key and returns its BoneTransform
				// value.
				return _context.GetParametersForTransferableGroup(transferableGroupId)[_keyNegative].BoneTransform.Value;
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
				return _context.GetParametersForTransferableGroup(transferableGroupId)[_keyPositive].BoneTransform.Value;
			}
		}

		protected override void SetNegativeAndPositiveModelValue(float negativeValue, float positiveValue)
		{
			var transferableGroupId = _context.GetTransferableGroupIdOfType(_transferableGroupType);
			if (transferableGroupId == null)
			{
				Debug.LogWarningFormat("TransferableGroup of Type {0} not found", _transferableGroupType);
				return;
			}
			// Each key is wrapped in a BoneTransformPath so both sides go into a single
			// SetBoneTransformParameter call.
			var setValue = new System.Collections.Generic.Dictionary<CyveZo.Common.TransferableTypes.Path.IBoneTransformPath, float>
			{
				{new CyveZo.Common.TransferableTypes.Path.BoneTransformPath(_keyNegative), negativeValue},
				{new CyveZo.Common.TransferableTypes.Path.BoneTransformPath(_keyPositive), positiveValue},
			};
			if (_context.IsModifyingEditingModel)
			{
				return; // モデル更新中は他の処理を受け付けない。
			}
			// Writes go through the Context's own SetBoneTransformParameter rather than a command
			// object built here.
			_context.SetBoneTransformParameter(transferableGroupId, setValue);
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
			var parameters = _context.GetParametersForTransferableGroup(transferableGroupId);

			// 値取得
			if (!parameters.ContainsKey(_keyNegative))
			{
				Debug.LogWarningFormat("Parameter {0} not found", _keyNegative);
				return;
			}
			if (!parameters.ContainsKey(_keyPositive))
			{
				Debug.LogWarningFormat("Parameter {0} not found", _keyPositive);
				return;
			}
			// Both values are read from the one parameter map fetched above.
			var valueNegative = parameters[_keyNegative].BoneTransform.Value;
			var valuePositive = parameters[_keyPositive].BoneTransform.Value;

			// セット
			NegativeValue = valueNegative;
			PositiveValue = valuePositive;
		}
	}
}
