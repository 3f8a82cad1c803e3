/*
 * Base for collection generators whose Generate returns a deep clone of the source data's
 * collection. Derived generators override Generate, call the base version, then add their own
 * work. Source data types derive from SourceDataBase, whose Dispose does nothing.
 */
using System;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// The constraint lets Generate read collection from any derived source data.
    /// </summary>
    public abstract class Identity<DerivedSourceData> : ISpecificCollectionGenerator<DerivedSourceData>
        where DerivedSourceData : Identity<DerivedSourceData>.SourceDataBase
    {
        protected Identity()
        {
        }

        public virtual SpecificCollection Generate(TransferableContext transferableContext, DerivedSourceData sourceData)
        {
            return sourceData.collection.CloneSpecificDeep();
        }

        public abstract class SourceDataBase : ISourceData
        {
            public readonly SpecificCollection collection;

            public SourceDataBase(
                SpecificCollection collection)
            {
                this.collection = collection;
            }

            #region IDisposable メソッド

            public void Dispose()
            {
            }

            #endregion
        }
    }
}
