/*
 * Owns every collection of one model graph and maps abstract texture, mesh and skeleton ids to the
 * collection that holds them by testing the id's runtime type. The constructor only creates empty
 * collections, and SetActivePartSet must succeed before GetSkinnedBodyMesh is used. Each frame a
 * caller runs UpdateAllPlugins or UpdateAllPluginsSync. Both update plugins in scheduled order,
 * raise the object set revision once, then clear NeedsUpdateDependents flags. The head and hair
 * helpers derive world matrices from a freshly rendered skeleton, and Dispose releases the
 * collections that hold Unity objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.Restorable;
using CyveZo.ModelGraph.Utils;

namespace CyveZo.ModelGraph
{
    public sealed class Graph : IDisposable
    {
        public PartSetCollection PartSetCollection { get; private set; }
        /// <summary>
        /// Null until SetActivePartSet succeeds; GetSkinnedBodyMesh reads the part set through this
        /// id.
        /// </summary>
        public PartSetId ActivePartSetId { get; private set; }

        public ConcretePartCollection PartInstanceCollection { get; private set; }
        public ConcreteMeshCollection ConcreteMeshCollection { get; private set; }

        /// <summary>
        /// One procedural mesh collection per body kind, each keyed by its own id type; the mesh
        /// getters below pick between them by the id's runtime type.
        /// </summary>
        public ProceduralMeshCollection<ProceduralResolvedMesh, ResolvedMesh, ProceduralResolvedMeshId, PluginResolvedMeshOutputKey> ProceduralResolvedMeshCollection { get; private set; }
        public ProceduralMeshCollection<ProceduralUnresolvedMesh, UnresolvedMesh, ProceduralUnresolvedMeshId, PluginUnresolvedMeshOutputKey> ProceduralUnresolvedMeshCollection { get; private set; }

        public MaterialCollection MaterialCollection { get; private set; }

        public ProceduralTextureCollection ProceduralTextureCollection { get; private set; }
        public ConcreteTextureCollection ConcreteTextureCollection { get; private set; }

        public ProceduralSkeletonCollection<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ProceduralUnresolvedSkeletonId, ProceduralUnresolvedSkeleton, PluginUnresolvedSkeletonOutputKey> ProceduralUnresolvedSkeletonCollection { get; private set; }
        public ProceduralSkeletonCollection<ResolvedSkeleton, ResolvedBone, ResolvedBoneId, ProceduralResolvedSkeletonId, ProceduralResolvedSkeleton, PluginResolvedSkeletonOutputKey> ProceduralResolvedSkeletonCollection { get; private set; }
        /// <summary>
        /// Of the four skeleton collections, only ConcreteUnresolvedSkeletonCollection has its
        /// NeedsUpdateDependents flags cleared by the update methods.
        /// </summary>
        public ConcreteSkeletonCollection<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId> ConcreteUnresolvedSkeletonCollection { get; private set; }
        public ConcreteSkeletonCollection<ResolvedSkeleton, ResolvedBone, ResolvedBoneId, ConcreteResolvedSkeletonId> ConcreteResolvedSkeletonCollection { get; private set; }

        public PluginInstanceCollection PluginInstanceCollection { get; private set; }

        public IntermediateObjectCollection IntermediateObjectCollection { get; private set; }

        public ObjectSetCollection ObjectSetCollection { get; private set; } // NOTE: 常に全てのプラグインが同じフレームでObjectSetを参照できるように、以下の順序でObjectSetを更新する必要がある。
                                                                             // 1. 全てのプラグインのUpdateが実行される
                                                                             // 2. 全てのプラグインのEvaluateが実行される
                                                                             // 3. 本クラスのこのフィールドのObjectSetの更新を実行する


        // NOTE: コンストラクタではパートの生成をしない
        public Graph()
        {
            PartSetCollection = new PartSetCollection();

            this.ActivePartSetId = null;

            PartInstanceCollection = new ConcretePartCollection();
            ConcreteMeshCollection = new ConcreteMeshCollection();

            ProceduralResolvedMeshCollection = new ProceduralMeshCollection<ProceduralResolvedMesh, ResolvedMesh, ProceduralResolvedMeshId, PluginResolvedMeshOutputKey>();
            ProceduralUnresolvedMeshCollection = new ProceduralMeshCollection<ProceduralUnresolvedMesh, UnresolvedMesh, ProceduralUnresolvedMeshId, PluginUnresolvedMeshOutputKey>();

            MaterialCollection = new MaterialCollection();

            ConcreteTextureCollection = new ConcreteTextureCollection();
            ProceduralTextureCollection = new ProceduralTextureCollection();

            ConcreteUnresolvedSkeletonCollection = new ConcreteSkeletonCollection<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId>();
            ConcreteResolvedSkeletonCollection = new ConcreteSkeletonCollection<ResolvedSkeleton, ResolvedBone, ResolvedBoneId, ConcreteResolvedSkeletonId>();
            ProceduralUnresolvedSkeletonCollection = new ProceduralSkeletonCollection<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ProceduralUnresolvedSkeletonId, ProceduralUnresolvedSkeleton, PluginUnresolvedSkeletonOutputKey>();
            ProceduralResolvedSkeletonCollection = new ProceduralSkeletonCollection<ResolvedSkeleton, ResolvedBone, ResolvedBoneId, ProceduralResolvedSkeletonId, ProceduralResolvedSkeleton, PluginResolvedSkeletonOutputKey>();

            PluginInstanceCollection = new PluginInstanceCollection();

            this.IntermediateObjectCollection = new IntermediateObjectCollection();

            this.ObjectSetCollection = new ObjectSetCollection();
        }

        /// <summary>
        /// Checks membership before assigning, so a missing id throws and leaves the previous
        /// active set in place.
        /// </summary>
        public void SetActivePartSet(PartSetId id)
        {
            if (!this.PartSetCollection.Contains(id)) { throw new InvalidOperationException($"PartSetId {id} not found"); }

            this.ActivePartSetId = id;
        }

        /// <summary>
        /// A null id throws ArgumentNullException, and any TextureId subclass other than
        /// ConcreteTextureId and ProceduralTextureId throws InvalidOperationException. Both found
        /// kinds come back as RestorableWrapper&lt;ITexture&gt; through Cast, so callers need not
        /// know which collection answered.
        /// </summary>
        public RestorableWrapper<ITexture> GetTexture(TextureId textureId)
        {
            if (textureId == null)
            {
                throw new ArgumentNullException("textureId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (textureId is ConcreteTextureId)
            {
                return this.ConcreteTextureCollection.Get((ConcreteTextureId)textureId).Cast<ITexture>();
            }
            else if (textureId is ProceduralTextureId)
            {
                return this.ProceduralTextureCollection.Get((ProceduralTextureId)textureId).Cast<ITexture>();
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of TextureId: {textureId.GetType()}");
            }
        }

        /// <summary>
        /// Accepts only ProceduralResolvedMeshId. A ConcreteMeshId or ProceduralUnresolvedMeshId
        /// throws InvalidOperationException here, even though GetUnresolvedMesh or
        /// GetResolvedMeshBody accept them.
        /// </summary>
        public RestorableWrapper<IMesh<ResolvedMesh>> GetResolvedMesh(MeshId meshId)
        {
            if (meshId == null)
            {
                throw new ArgumentNullException("meshId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (meshId is ProceduralResolvedMeshId)
            {
                return ProceduralResolvedMeshCollection.Get((ProceduralResolvedMeshId)meshId).Cast<IMesh<ResolvedMesh>>();
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of MeshId: {meshId.GetType()}");
            }
        }

        /// <summary>
        /// Returns the body itself rather than a wrapper, blocking on GetSync. A procedural
        /// resolved mesh returns its stored body and ignores transferableId. A procedural
        /// unresolved mesh is turned into a ResolvedMesh by ToResolvedShallow using transferableId.
        /// ConcreteMeshId falls into the throwing branch.
        /// </summary>
        public ResolvedMesh GetResolvedMeshBody(MeshId meshId, string transferableId)
        {
            if (meshId == null)
            {
                throw new ArgumentNullException("meshId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (meshId is ProceduralResolvedMeshId)
            {
                return ProceduralResolvedMeshCollection.Get((ProceduralResolvedMeshId)meshId).GetSync().MeshBody;
            }
            else if(meshId is ProceduralUnresolvedMeshId procUnresMeshId)
            {
                return ProceduralUnresolvedMeshCollection.Get(procUnresMeshId).GetSync().MeshBody.ToResolvedShallow(transferableId);
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of MeshId: {meshId.GetType()}");
            }
        }

        /// <summary>
        /// Counterpart of GetResolvedMesh for unresolved bodies: concrete meshes and procedural
        /// unresolved meshes are found, while ProceduralResolvedMeshId throws
        /// InvalidOperationException.
        /// </summary>
        public RestorableWrapper<IMesh<UnresolvedMesh>> GetUnresolvedMesh(MeshId meshId)
        {
            if (meshId == null)
            {
                throw new ArgumentNullException("meshId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (meshId is ConcreteMeshId)
            {
                return ConcreteMeshCollection.Get((ConcreteMeshId)meshId).Cast<IMesh<UnresolvedMesh>>();
            }
            else if (meshId is ProceduralUnresolvedMeshId)
            {
                return ProceduralUnresolvedMeshCollection.Get((ProceduralUnresolvedMeshId)meshId).Cast<IMesh<UnresolvedMesh>>();
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of MeshId: {meshId.GetType()}");
            }
        }

        /// <summary>
        /// Chooses the concrete or procedural resolved skeleton collection by id type; unresolved
        /// skeleton ids land in the throwing branch.
        /// </summary>
        public RestorableWrapper<ISkeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId>> GetResolvedSkeleton(SkeletonId skeletonId)
        {
            if (skeletonId == null)
            {
                throw new ArgumentNullException("skeletonId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (skeletonId is ConcreteResolvedSkeletonId)
            {
                return ConcreteResolvedSkeletonCollection.Get((ConcreteResolvedSkeletonId)skeletonId).Cast<ISkeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId>>();
            }
            else if (skeletonId is ProceduralResolvedSkeletonId)
            {
                return ProceduralResolvedSkeletonCollection.Get((ProceduralResolvedSkeletonId)skeletonId).Cast<ISkeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId>>();
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of SkeletonId: {skeletonId.GetType()}");
            }
        }

        /// <summary>
        /// Same dispatch as GetResolvedSkeleton, over the two unresolved skeleton collections;
        /// resolved skeleton ids throw.
        /// </summary>
        public RestorableWrapper<ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId>> GetUnresolvedSkeleton(SkeletonId skeletonId)
        {
            if (skeletonId == null)
            {
                throw new ArgumentNullException("skeletonId cannot be null"); // NOTE: これはプログラマの実装上のミスで発生するので例外としてスローする
            }

            if (skeletonId is ConcreteUnresolvedSkeletonId)
            {
                return ConcreteUnresolvedSkeletonCollection.Get((ConcreteUnresolvedSkeletonId)skeletonId).Cast<ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId>>();
            }
            else if (skeletonId is ProceduralUnresolvedSkeletonId)
            {
                return ProceduralUnresolvedSkeletonCollection.Get((ProceduralUnresolvedSkeletonId)skeletonId).Cast<ISkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId>>();
            }
            else
            {
                throw new InvalidOperationException($"Unknown child type of SkeletonId: {skeletonId.GetType()}");
            }
        }

        /// <summary>
        /// Has no null or type check; the lookup is a dictionary index, so an unknown id throws
        /// KeyNotFoundException.
        /// </summary>
        public IntermediateObject GetIntermediateObject(IntermediateObjectId intermediateObjectId)
        {
            return this.IntermediateObjectCollection.Get(intermediateObjectId);
        }

        // 等価プラグイン削除は無駄な計算が増えるだけなので今は行わない

        /// <summary>
        /// 不正な演算によってUpdateの実行が途中で中断されたか、非同期でのUpdateの完了を待たずに他プラグインのUpdateが実行された場合は false を返します。
        /// </summary>
        /// <returns></returns>
        public bool UpdateAllPlugins() // Called every frame from outside
        {
            // Schedule decides the order, and each returned entry gets one InvokeUpdate call in
            // that order.
            var instances = PluginSchedulingUtil.Schedule(this);

            var result = true;
            foreach (var instance in instances)
            {
                // The non-short-circuit &= still calls InvokeUpdate on every later instance after
                // a false. The result only records that some call returned false; e.g. true,
                // false, true gives false.
                result &= instance.InvokeUpdate(false);
            }

            // Update ObjectSet
            // NOTE: ObjectSetUpdaterはObjectSet.Update()でObjectSetに直接書き込みされるプラグイン
            this.ObjectSetCollection.UpdateRevision(this); // NOTE: プラグインごとではなく、1フレーム単位でRevision値を +1 する

            // On false the clears are skipped, so the flags are left set for the next call. Only
            // the five collections below are cleared. The procedural mesh, texture and skeleton
            // collections, ConcreteResolvedSkeletonCollection and materials are not touched here.
            if (result)
            {
                // すべてのプラグインのUpdateが実行されたとき、NeedsUpdateDependentsフラグをクリアする。
                // すべてではない（レスポンス遅延と引き換えにパフォーマンス最適化を行った結果の不整合が起きている）状態のNeedsUpdateDependentsフラグをクリアすると、NeedsUpdateの正確な伝播が難しくなる。
                // この条件をよしなに実装する方法が見つかるまでは、すべてのプラグインが実行されたタイミングでNeedsUpdateDependentsフラグをクリアすることにする。

                ConcreteTextureCollection.ClearAllNeedsUpdateDependents();
                ConcreteMeshCollection.ClearAllNeedsUpdateDependents();
                this.ConcreteUnresolvedSkeletonCollection.ClearAllNeedsUpdateDependents();
                ObjectSetCollection.ClearAllNeedsUpdateDependents();
                PluginInstanceCollection.ClearAllNeedsUpdateDependents();
            }

            return result;
        }

        /// <summary>
        /// このメソッドは同期実行用です。非同期実行時には使用できません。
        /// </summary>
        public void UpdateAllPluginsSync() // Called every frame from outside
        {
            // Passes true to InvokeUpdate and ignores its result, then clears the same five
            // collections unconditionally; unlike UpdateAllPlugins it reports nothing back to the
            // caller.
            var instances = PluginSchedulingUtil.Schedule(this);
            foreach (var instance in instances)
            {
                instance.InvokeUpdate(true);
            }

            // Update ObjectSet
            // ObjectSetUpdaterはObjectSet.Update()でObjectSetに直接書き込みされるプラグイン
            this.ObjectSetCollection.UpdateRevision(this); // NOTE: プラグインごとではなく、1フレーム単位でRevision値を +1 する

            ConcreteTextureCollection.ClearAllNeedsUpdateDependents();
            ConcreteMeshCollection.ClearAllNeedsUpdateDependents();
            this.ConcreteUnresolvedSkeletonCollection.ClearAllNeedsUpdateDependents();
            ObjectSetCollection.ClearAllNeedsUpdateDependents();
            PluginInstanceCollection.ClearAllNeedsUpdateDependents();
        }

        /// <summary>
        /// Partで重なった領域を掘り抜いた
        /// </summary>
        /// <returns></returns>
        public List<ResolvedMesh> GetSkinnedBodyMesh()
        {
            // Parts that have this category are skipped by the check below.
            var exceptCategory = new PartCategory("HairGuideReference");

            // The skeleton is rendered once, and that one pose is used to bake every part below.
            var resolvedRenderingSkeleton = ProjectRenderingUtil.RenderSkeleton(this);

            // Depends on ActivePartSetId having been set by SetActivePartSet.
            var partSet = this.PartSetCollection.Get(this.ActivePartSetId);

            var result = new List<ResolvedMesh>();

            foreach (var partId in partSet.PartInstanceIds)
            {
                var part = this.PartInstanceCollection.Get(partId);

                // Dummy parts and parts tagged with the excluded category add no entry, so the
                // list can be shorter than PartInstanceIds.
                if (part.IsDummyPart) { continue; }
                if (part.PartCategories.Contains(exceptCategory)) { continue; }

                // Goes through GetResolvedMesh, so each kept part needs a
                // ProceduralResolvedMeshId; any other mesh id kind throws and no list is returned.
                var mesh = this.GetResolvedMesh(part.MeshId).GetSync().MeshBody;

                var bakedMesh = SkinningUtil.Bake(mesh, resolvedRenderingSkeleton);
                // Entries follow the order of PartInstanceIds, with one baked mesh per kept part.
                result.Add(bakedMesh);
            }

            return result;
        }

        /// <summary>
        /// Renders the skeleton on every call and returns the matrix written for the bone id
        /// J_Bip_C_Head; the bool from TryGetLocalToWorld is not used.
        /// </summary>
        public UnityEngine.Matrix4x4 GetHeadLocalToWorld()
        {
            var renderSkeleton = ProjectRenderingUtil.RenderSkeleton(this);
            renderSkeleton.TryGetLocalToWorld(new ResolvedBoneId("J_Bip_C_Head"), out UnityEngine.Matrix4x4 headLocalToWorld);
            return headLocalToWorld;
        }

        /// <summary>
        /// Right-multiplies the head matrix by a fixed local TRS, so the offset and rotation are
        /// applied in the head bone's space.
        /// </summary>
        public UnityEngine.Matrix4x4 GetHeadCenterLocalToWorld()
        {
            var headLocalToWorld = this.GetHeadLocalToWorld();

            // The offset vector is first rotated about X by a fixed angle and then used as the
            // translation; the separate X rotation below sets the orientation of the resulting
            // frame.
            var offsetPosition = UnityEngine.Quaternion.Euler(6.293F, 0, 0) *
                new UnityEngine.Vector3(0.0F, 0.116F, -0.0149597F);
            var rotation = UnityEngine.Quaternion.Euler(-2.7110004F, 0, 0);
            var scale = UnityEngine.Vector3.one;

            return headLocalToWorld * UnityEngine.Matrix4x4.TRS(offsetPosition, rotation, scale);
        }

        /// <summary>
        /// Adds a fixed 0.162 translation along the local Y of the head-center frame with no
        /// rotation; each call renders the skeleton once through GetHeadCenterLocalToWorld and
        /// GetHeadLocalToWorld.
        /// </summary>
        public UnityEngine.Matrix4x4 GetHairOriginLocalToWorld()
        {
            var headCenterLocalToWorld = this.GetHeadCenterLocalToWorld();

            var offsetPosition = new UnityEngine.Vector3(0.0F, 0.162F, 0.0F);
            var rotation = UnityEngine.Quaternion.identity;
            var scale = UnityEngine.Vector3.one;

            return headCenterLocalToWorld * UnityEngine.Matrix4x4.TRS(offsetPosition, rotation, scale);
        }

        /// <summary>
        /// Disposes only these three collections; every other collection is left as it is.
        /// </summary>
        public void Dispose()
        {
            // NOTE:
            // ConcreteMeshCollectionとConcreteTextureCollectionとPluginInstanceCollectionが保持している参照を解放しないと
            // UnityのMonoBehaviourやScriptableObjectを参照し続けてしまう

            ConcreteMeshCollection.Dispose();
            ConcreteTextureCollection.Dispose();
            PluginInstanceCollection.Dispose();
        }
    }
}
