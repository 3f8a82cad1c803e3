/*
 * Holds the count and edge settings for generating a hair bone group. On request it runs one
 * synchronous engine command that generates the group for the hair transferable selected in the
 * hair editor, passing both settings.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo.Common.Algorithm;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGroupGeneration.ViewModel
{
	/// <summary>
	/// ボーングループ生成Viewのロジック。
	/// </summary>
	public sealed class BoneGroupGenerationViewModel : ViewModelBase
	{
		private readonly Engine.Model _engine;
		private readonly Engine.ViewModel _engineViewModel;
		private readonly HairEditor.Model _hairEditor;

		private int _count = 14;
		private float _edge = 0.1f;

		public int Count
		{
			get => _count;
			set
			{
				// The value is clamped to 1..30, so setting 50 stores 30. No change event fires
				// when the clamped value equals the current one.
				var v = Mathf.Clamp(value, 1, 30);
				if (v == _count)
				{
					return;
				}
				_count = v;
				OnPropertyChanged(nameof(Count));
			}
		}

		public float Edge
		{
			get => _edge;
			set
			{
				// The value is clamped to 0..1 and compared approximately, so tiny float
				// differences raise no change event.
				var v = Mathf.Clamp(value, 0f, 1f);

				if (Mathf.Approximately(v, _edge))
				{
					return;
				}
				_edge = v;
				OnPropertyChanged(nameof(Edge));
			}
		}

		public BoneGroupGenerationViewModel(
			BindableResources resources,
			Engine.Model engine,
			Engine.ViewModel engineViewModel,
			HairEditor.Model hairEditor)
			: base(resources)
		{
			_engine = engine;
			_engineViewModel = engineViewModel;
			_hairEditor = hairEditor;
		}

		public void GenHairBoneGroup()
		{
			// With no selected hair transferable, a warning is logged and no command runs.
			if (_hairEditor.TransferableId == null)
			{
				Debug.LogWarning("Selected TransferableId is null");
				return;
			}

			var parameterGenerationInfo = _engineViewModel.GetParameterGenerationInfo();
			var command = new GenerateHairBoneGroupCommand(_hairEditor.TransferableId, parameterGenerationInfo, Count, Edge);
			_engine.Context.ExecuteSyncCommand(command);
		}
	}
}
