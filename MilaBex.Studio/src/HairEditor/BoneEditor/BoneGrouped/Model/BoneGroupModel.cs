/*
 * Holds one bone group: its path and its hair groups. The hair groups are copied into an array at
 * construction, so later changes to the source sequence do not affect this object.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model
{
	/// <summary>
	/// ボーングループのModel。
	/// </summary>
	public sealed class BoneGroupModel
	{
		public readonly HairBoneGroupPath boneGroupPath;

		private readonly HairGroupModel[] _hairGroups;

		public IEnumerable<HairGroupModel> HairGroups => _hairGroups;

		public BoneGroupModel(
			HairBoneGroupPath boneGroupPath,
			IEnumerable<HairGroupModel> hairGroups)
		{
			this.boneGroupPath = boneGroupPath;
			_hairGroups = hairGroups.ToArray();
		}
	}
}
