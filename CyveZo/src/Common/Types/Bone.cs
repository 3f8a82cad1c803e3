/*
 * A tree of bones in which each node has an id, a Unity Transform and its children, held in a
 * dictionary keyed by child id. The generic parameters let every method return the concrete
 * subclass. Derived must derive from this class and have a parameterless constructor, which
 * CloneDeep uses to make new nodes. Searches and walks recurse depth-first through Children.Values
 * and check the node itself before its children. Equality compares the whole subtree by id,
 * Transform and children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;


using VRoid = CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    public abstract class Bone<Derived, BoneId> : IEquatable<Bone<Derived, BoneId>>
    where Derived : Bone<Derived, BoneId>, new()
    where BoneId : PrimitiveWrapper<string>
    {
        /// <summary>
        /// Boneのid。通常は以下のようなもの
        /// 
        /// https://github.com/vrm-c/vrm-specification/blob/master/specification/0.0/schema/vrm.humanoid.bone.schema.json
        /// </summary>
        public BoneId Id { get; set; }

        /// <summary>
        /// https://github.com/vrm-c/UniVRM#architecture
        /// </summary>
        public Transform Transform { get; set; }

        /// <summary>
        /// 子ノードとしてぶら下がるBone
        /// </summary>
        public Dictionary<BoneId, Derived> Children { get; set; }

        /// <summary>
        /// 自身と，自身から到達可能な子階層以下のすべてのBoneを再帰的に取得するイテレータ
        /// </summary>
        public IEnumerable<Derived> AllBones
        {
            // Yields in pre-order: this bone first, then each child's whole subtree in turn. The
            // sequence is lazy, and each level of depth adds one nested iterator, so it reflects
            // the tree as it is at the moment it is enumerated.
            get
            {
                yield return (Derived)this;
                foreach (var child in Children.Values)
                {
                    foreach (var bone in child.AllBones)
                    {
                        yield return bone;
                    }
                }
            }
        }

        /// <summary>
        /// 子要素Boneを追加する
        /// 
        /// 親要素が変更されることはない
        /// </summary>
        /// <param name="child"></param>
        public void AddChild(Derived child)
        {
            // Dictionary.Add throws ArgumentException if a child with the same id is already
            // present. The child keeps its own Children, so a whole subtree is attached at once.
            Children.Add(child.Id, child);
        }

        /// <summary>
        /// 直接子要素にIdが一致するBoneが存在すれば削除する
        /// </summary>
        /// <param name="id"></param>
        public void RemoveChild(BoneId id)
        {
            // Only direct children are searched. A missing id is ignored, and deeper bones with
            // that id are left in place.
            Children.Remove(id);
        }

        /// <summary>
        /// クローンを得る
        /// </summary>
        public Derived CloneDeep()
        {
            // The new() constraint lets the clone have the concrete subclass type; only Id,
            // Transform and Children are copied here.
            var newBone = new Derived();
            newBone.Id = Id;
            newBone.Transform = Transform; // Transform is ref type. if unity instance is needed in cloned object, implement it in child type
            var newDictionary = new Dictionary<BoneId, Derived>(Children.Count);
            foreach (var pair in Children)
            {
                // Each child is cloned recursively, so the new tree shares no dictionaries with
                // this one, but its Transforms are the same objects.
                newDictionary[pair.Key] = pair.Value.CloneDeep();
            }
            newBone.Children = newDictionary;
            return newBone;
        }

        /// <summary>
        /// 指定IDの子要素を持つか
        /// </summary>
        public bool Contains(BoneId id)
        {
            return Children.ContainsKey(id);
        }

        /// <summary>
        /// 指定IDのBoneを自身以下の階層から検索し，見つかるか
        /// </summary>
        public bool ContainsDeep(BoneId id)
        {
            if (id == Id)
            {
                return true;
            }
            else
            {
                foreach (var child in Children.Values)
                {
                    if (child.ContainsDeep(id))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 指定IDのBoneを自身以下の階層から検索し，見つかれば得る
        /// </summary>
        public Derived GetBone(BoneId id)
        {
            // Children are visited in dictionary enumeration order and the first match wins.
            // Returns null when no bone in the subtree has the id.
            if (id == Id)
            {
                return (Derived)this;
            }
            else
            {
                foreach (var child in Children.Values)
                {
                    var bone = child.GetBone(id);
                    if (bone != null)
                    {
                        return bone;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 指定IDに一致するBoneのTRSをRootからのastを基準として得ようとし，
        /// <br/>
        /// 成功すればTrue，失敗すればFalseを返す
        /// </summary>
        public bool TryGetLocalToWorld(BoneId id, out Matrix4x4 result)
        {
            // For the bone itself, the result is its own Transform.GetLocalToWorld(). On the way
            // back up, each ancestor multiplies its own matrix on the left.
            if (id == Id)
            {
                result = Transform.GetLocalToWorld();
                return true;
            }

            foreach (var child in Children.Values)
            {
                Matrix4x4 TRS;
                if (child.TryGetLocalToWorld(id, out TRS))
                {
                    // Example: with root → A → B and B's id, B returns M_B, A returns M_A * M_B,
                    // and the root returns M_root * M_A * M_B.
                    result = Transform.GetLocalToWorld() * TRS;
                    return true;
                }
            }

            // An out parameter must be assigned on every path, so a failed search reports identity
            // together with false.
            result = Matrix4x4.identity;
            return false;
        }

        /// <summary>
        /// BoneをDumpする
        /// </summary>
        public void Dump()
        {
            Debug.LogFormat("[BoneDump] id: {0}", Id);
            foreach (var child in Children.Values)
            {
                child.Dump();
            }
        }

        /// <summary>
        /// 子階層を含めたBone総数を数える
        /// </summary>
        public int CountBones()
        {
            // Counts this bone as well, so a leaf gives 1 and a root with two leaf children gives
            // 3.
            var ret = 1;
            foreach (var child in Children.Values)
            {
                ret += child.CountBones();
            }
            return ret;
        }

        #region IEquatable

        public bool Equals(Bone<Derived, BoneId> other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Ids are compared with ==, the same test the searches above use.
            if (!(Id == other.Id))
            {
                return false;
            }

            if (!Transform.Equals(other.Transform))
            {
                return false;
            }

            if (Children.Count != other.Children.Count)
            {
                return false;
            }

            // Children are matched by key, not by position, so dictionary order does not affect
            // the result; each matched pair is compared recursively.
            foreach (var child in Children)
            {
                if (!other.Children.TryGetValue(child.Key, out var otherChild))
                {
                    return false;
                }

                if (!child.Value.Equals(otherChild))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, so bones of two different subclasses never compare
            // equal, even when their trees match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Bone<Derived, BoneId>)obj);
        }

        public override int GetHashCode()
        {
            // A constant hash means any two bones that Equals treats as equal also hash alike.
            // Every bone lands in one hash bucket, so hashed lookups fall back to Equals
            // comparisons.
            return 0;
        }

        #endregion
    }
}
