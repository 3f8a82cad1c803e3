/*
 * Holds one editable item: a header with id and resource name, a type id, visible and editable
 * flags, and a SpecificCollection with its content. It converts to and from protobuf messages,
 * writing schema version 5 and handing the stored version back to the header and collection
 * parsers on load. Asset restore and update, parameter lookup, deep cloning and garbage collection
 * all go through the collection, while revision marks go through the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Transferables;
using CyveZo.Restorable;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class Transferable
        : IProtobufConvertibleTransferable<CyveZo.Protobuf.Transferables.Transferable>
    {
        public TransferableHeader Header { get; set; }
        
        public string TypeId { get; set; }

        // editable
        public bool IsEditable { get; set; } = true;
        
        // visible
        public bool IsVisible { get; set; } = true;
        
        // collection
        public SpecificCollection Collection { get; set; }

        /// <summary>
        /// The id passed in replaces the one on the new header, and the collection starts empty
        /// rather than null, so the delegating methods below can run on a fresh instance.
        /// </summary>
        public static Transferable CreateEmpty(string resourceName, string id, 
            string typeId, LocalizedString displayName)
        {
            var transferable = new Transferable();
            transferable.Header = TransferableHeader.CreateNew(resourceName, displayName);
            transferable.Header.Id = id;
            transferable.TypeId = typeId;
            transferable.IsEditable = true;
            transferable.IsVisible = true;
            transferable.Collection = SpecificCollection.CreateEmpty();
            return transferable;
        }
        
        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            Collection.RestoreAssets(restorationInfo);
        }

        public TransferableGroupParameterInfo GetParameter(TransferableGroupEditableElement element)
        {
            return Collection.GetParameter(element);
        }

        public Transferable CloneSpecificDeep()
        {
            return new Transferable
            {
                Header = Header.CloneSpecificDeep(),
                TypeId = TypeId,
                IsEditable = IsEditable,
                IsVisible = IsVisible,
                Collection = Collection.CloneSpecificDeep(),
            };
        }
        
        /// <summary>
        /// Header.Id is assigned before conversion, so the live object keeps the id it was saved
        /// under, and a later call with a different id changes it.
        /// </summary>
        public CyveZo.Protobuf.Transferables.Transferable ToProtobuf(string id)
        {
            var dst = new CyveZo.Protobuf.Transferables.Transferable();
                
            // set id
            Header.Id = id;
            
            // header
            dst.Header = Header.ToProtobuf();
            
            // Replaces whatever version the header conversion produced, so every message written
            // here is stamped 5, whichever version it was loaded from.
            const int CURRENT_SCHEMA_VERSION = 5;
            dst.Header.SchemaVersion = CURRENT_SCHEMA_VERSION;
            
            // boolean
            dst.TypeId = TypeId;
            // true maps to Saved and false to CustomType; FromProtobuf reverses this mapping.
            dst.VisibleType = IsVisible ? 
                TransferableSavedType.Saved : 
                TransferableSavedType.CustomType;
            dst.EditableType = IsEditable ? 
                TransferableSavedType.Saved : 
                TransferableSavedType.CustomType;

            // collection
            dst.Collection = Collection.ToProtobuf();
            
            return dst;
        }

        public void FromProtobuf(CyveZo.Protobuf.Transferables.Transferable serialized)
        {
            // Header
            Header = new TransferableHeader();
            Header.FromProtobuf(serialized.Header.SchemaVersion, serialized.Header);
            
            // TypeId
            TypeId = serialized.TypeId;
            
            // IsVisible / IsEditable
            IsVisible = serialized.VisibleType != TransferableSavedType.CustomType;
            // Any value other than CustomType, including an unset default, reads as true, so only
            // an explicit CustomType turns a flag off.
            IsEditable = serialized.EditableType != TransferableSavedType.CustomType;
            
            // Collection
            string gender;
            // F00 is checked before M00, so a name containing both yields "F00"; a null name falls
            // through the ?? false checks to "".
            if (Header.ResourceName?.Contains("F00") ?? false)
            {
                gender = "F00";
            }
            else if (Header.ResourceName?.Contains("M00") ?? false)
            {
                gender = "M00";
            }
            else
            {
                gender = "";
            }
            Collection = new SpecificCollection();
            // The version comes from the serialized header, not from the rebuilt Header, so older
            // messages are parsed by their own schema.
            Collection.FromProtobuf(serialized.Header.SchemaVersion, serialized.Collection, gender);
        }

        public void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            Collection.UpdateAssets(updateInfo);
        }

        public void CollectGarbage()
        {
            var collector = new GarbageCollector(Collection);
            collector.Run();
        }

        /// <summary>
        /// The query is lazy, so Header.Id and the textures are read when it is enumerated. A
        /// texture whose ImageIdOverride equals imageId, or that has any modifier referring to it,
        /// yields TexturePath(Header.Id, texture.Id).
        /// </summary>
        public IEnumerable<TexturePath> GetTexturePathsReferringImage(string imageId)
        {
            return Collection
                .Common
                .Textures
                .Values
                .Where(texture => texture.ImageIdOverride == imageId
                                  || texture.Modifiers.Any(modifier => modifier.RefersImage(imageId)))
                .Select(texture => new TexturePath(Header.Id, texture.Id));
        }

        public void MarkUpdatedSinceLastRevision()
        {
            Header.MarkUpdatedSinceLastRevision();
        }
        
        public void ClearUpdatedSinceLastRevision()
        {
            Header.ClearUpdatedSinceLastRevision();
        }
    }
}
