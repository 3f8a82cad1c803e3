/*
 * Holds one mesh override set, made of a key, flags, a priority and a list of conditional entries,
 * and converts it to and from Protobuf.MeshOverride or deep-copies it.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
    public sealed class MeshOverride: IProtobufConvertibleObject<Protobuf.MeshOverride>
    {
        public string Key { get; set; }
        public string[] Flags { get; set; }
        public int Priority { get; set; }
        public MeshOverrideEntry[] Entries { get; set; }

        public Protobuf.MeshOverride ToProtobuf()
        {
            var o = new Protobuf.MeshOverride
            {
                Key = Key,
            };
            o.Flags.AddRange(Flags);
            o.Priority = Priority;
            o.Entries.AddRange(Entries.Select(x => x.ToProtobuf()));
            
            return o;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.MeshOverride serialized)
        {
            Key = serialized.Key;
            Flags = serialized.Flags.ToArray();
            Priority = serialized.Priority;
            // Each entry is rebuilt through its own FromProtobuf and receives the caller's schema
            // version unchanged.
            Entries = serialized.Entries.Select(s =>
            {
                var u = new MeshOverrideEntry();
                u.FromProtobuf(schemaVersion, s);
                return u;
            }).ToArray();
        }

        /// <summary>
        /// The clone gets new Flags and Entries arrays and new entries, so editing one copy's
        /// arrays or entries leaves the other untouched; the key string is shared as-is.
        /// </summary>
        public MeshOverride CloneDeep()
        {
            return new MeshOverride
            {
                Key = Key,
                Flags = Flags.ToArray(),
                Priority = Priority,
                Entries = Entries.Select(x => x.CloneDeep()).ToArray(),
            };
        }
    }
}
