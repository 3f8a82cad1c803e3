/*
 * Describes one part set: the template it comes from, the concrete part ids it holds, its base
 * skeleton, an avatar and a bone pose set. The constructor copies the part id sequence into its
 * own list, which stays mutable through PartInstanceIds; BaseSkeletonId is the only property with
 * a public setter.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.ModelIR.Attachment;
using CyveZo.Common.AssetTypes;

namespace CyveZo.ModelGraph
{
public sealed class PartSet
{
	public PartSetId Id {get; private set;}
	public PartSetTemplateId TemplateId {get; private set;}
	public List<ConcretePartId> PartInstanceIds {get; private set;}

	public SkeletonId BaseSkeletonId {get; set;}

	public CyveZo.Common.AssetTypes.Avatar Avatar {get; private set;}
	public BoneTransformPoseSet TransformPoseDataSet {get; private set;}

	public PartSet( PartSetId id,
					PartSetTemplateId templateId,
					IEnumerable<ConcretePartId> partInstanceIds,
					SkeletonId baseSkeletonId,
					CyveZo.Common.AssetTypes.Avatar avatar,
					BoneTransformPoseSet transformPoseDataSet )
	{
		this.Id = id;
		this.TemplateId = templateId;
		this.PartInstanceIds = partInstanceIds.ToList();
		this.BaseSkeletonId = baseSkeletonId;
		this.Avatar = avatar;
		this.TransformPoseDataSet = transformPoseDataSet;
	}
}

} // CyveZo.ModelGraph
