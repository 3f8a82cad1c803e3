/*
 * Wraps a preview model in a markup transform and forwards every query to the _modelTransform it
 * holds. The rotation is fixed. The update flag and the Dangerously* accessors read through to
 * _modelTransform each time they are called, so no state is kept at this level.
 */
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using MilaBex.Studio.Component;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace MilaBex.Studio.View
{
    public sealed partial class PreviewModelTransform : Mux.Markup.Transform
    {
        #region Properties

        /// <summary>
        /// This is built from zero Euler angles, so it is always the identity rotation, whatever
        /// state the model is in.
        /// </summary>
        public Quaternion ModelRotation => Quaternion.Euler(0, 0, 0);

        /// <summary>
        /// This reads through to _modelTransform on every access instead of caching, so it reports
        /// the update state as of the moment it is read.
        /// </summary>
        public bool IsUpdatingModel => _modelTransform.IsUpdatingModel;

        #endregion Properties

        public PreviewModelTransform()
        {
            InitializeComponent();
        }

        #region UnitTest

        /// <summary>
        /// このメソッドを呼んだ時点の Unity の世界の状態により、
        /// 結果が変わるため利用を禁止する。
        /// </summary>
        public void DangerouslyRunAvatarUpdateSynchronously()
        {
            _modelTransform.DangerouslyRunAvatarUpdateSynchronously();
        }

        /// <summary>
        /// このメソッドを呼んだ時点の Unity の世界の状態により、
        /// 結果が変わるため利用を禁止する。
        /// </summary>
        public IReadOnlyDictionary<string, float> DangerouslyGetBlendShapeState()
        {
            return _modelTransform.DangerouslyGetBlendShapeState();
        }

        /// <summary>
        /// Like the two calls above, this and the getters that follow return whatever
        /// _modelTransform gives back at the moment of the call.
        /// </summary>
        public PartSet DangerouslyGetPartSet()
        {
            return _modelTransform.DangerouslyGetPartSet();
        }

        /// <summary>
        /// The id is passed on exactly as given; nothing is looked up or checked here.
        /// </summary>
        public ConcretePart DangerouslyGetConcretePart(ConcretePartId concretePartId)
        {
            return _modelTransform.DangerouslyGetConcretePart(concretePartId);
        }

        public ResolvedMesh DangerouslyGetBaseHairMesh()
        {
            return _modelTransform.DangerouslyGetBaseHairMesh();
        }

        public ResolvedSkeleton DangerouslyGetInitialSkeleton()
        {
            return _modelTransform.DangerouslyGetInitialSkeleton();
        }

        #endregion UnitTest
    }
}
