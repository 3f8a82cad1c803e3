/*
 * Holds one hair group: its path and an array of the strand paths in it, copied at construction.
 * BoneGroupedModel builds these from its query results.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model
{
	/// <summary>
	/// 毛束群のModel。
	/// </summary>
	public sealed class HairGroupModel
	{
		public readonly IHairGroupPath hairGroupPath;

		private readonly IHairStrandPath[] _hairStrands;

		public IEnumerable<IHairStrandPath> HairStrands => _hairStrands;

		public HairGroupModel(
			IHairGroupPath hairGroupPath,
			IEnumerable<IHairStrandPath> hairStrands)
		{
			this.hairGroupPath = hairGroupPath;
			_hairStrands = hairStrands.ToArray();
		}
	}
}
