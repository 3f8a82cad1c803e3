/*
 * Holds one part instance of the model graph: its categories, mesh, per-submesh materials, extra
 * skeletons, attachment delegates, blend-shape weights and an optional object name. The
 * constructor copies every input sequence into its own array, list or dictionary, so later changes
 * to the caller's collections do not reach the part. Revision starts at 1 and is raised only by
 * MarkUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.ModelIR.Attachment;

namespace CyveZo.ModelGraph
{

public sealed class ConcretePart
{
	public ConcretePartId Id {get; private set;}
	public bool IsDummyPart {get; private set;}

	public PartCategory[] PartCategories {get; set;}
	public MeshId MeshId {get; set;}
	public KeyedMaterialId[] MaterialIds {get; set;}
	public SkeletonId[] AdditionalSkeletons {get; set;}
	public List<IAttachmentDelegate> AttachmentDelegates {get; set;}
	public Dictionary<string,float> BlendShapeValues {get; set;}

	public string ObjectNameOverride {get; set;}

	public string CacheId {get; private set;}
	public long Revision {get; private set;}

	public object Marker {get; private set;}
	public string TransferableId {get; private set;}

	public ConcretePart( ConcretePartId id, bool isDummyPart, IEnumerable<PartCategory> partCategories, MeshId meshId, IEnumerable<KeyedMaterialId> materialIds, IEnumerable<SkeletonId> additionalSkeletons, IEnumerable<IAttachmentDelegate> attachmentDelegates, IReadOnlyDictionary<string,float> blendShapeValues, object marker, string transferableId, string objectNameOverride = null )
	{
		// A null or empty transferable id is rejected before any field is set; a null input
		// sequence later makes its LINQ copy throw ArgumentNullException.
		if( string.IsNullOrEmpty( transferableId ) )
		{
			throw new System.ArgumentException( "transferableId is null or empty" );
		}
		
		this.Id = id;
		this.IsDummyPart = isDummyPart;
		this.PartCategories = partCategories.ToArray();
		this.MeshId = meshId;
		this.MaterialIds = materialIds.ToArray();
		this.AdditionalSkeletons = additionalSkeletons.ToArray();
		this.AttachmentDelegates = attachmentDelegates.ToList();
		this.BlendShapeValues = blendShapeValues.ToDictionary( pair => pair.Key, pair => pair.Value );
		this.ObjectNameOverride = objectNameOverride;
		// A fresh GUID written as 32 hex digits without dashes, so two parts built with the same
		// id still get distinct cache ids.
		this.CacheId = Guid.NewGuid().ToString("N");
		this.Revision = 1;
		this.Marker = marker;
		this.TransferableId = transferableId;
	}

	public void MarkUpdated()
	{
		this.Revision++;
	}
}

} // CyveZo.ModelGraph
