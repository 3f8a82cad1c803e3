/*
 * Builds a set group from one table row of serial numbers. Each column's delegate turns a
 * non-empty cell into a referenced group resource name, and an empty cell adds that column's
 * clearing transferable types. Definition pairs one delegate with one clearing list per column and
 * checks that both have the same length, while SourceData carries the row.
 * GetTransferableGroupInfo supplies the lists the base class's Generate saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class TableSetTransferableGroupDef : SetTransferableGroupDef<TableSetTransferableGroupDef.SourceData>
    {
        private readonly Definition _definition;

        private TableSetTransferableGroupDef(Definition definition, string transferableGroupType, string displayNameTranslationKey, string displayNameFallbackString) : base(transferableGroupType, displayNameTranslationKey, displayNameFallbackString)
        {
            _definition = definition;
        }

        public static TableSetTransferableGroupDef Create(Definition definition, string transferableGroupType)
        {
            PartTransferableGroupDef.GetTranslationKeyAndFallbackString(transferableGroupType, out string displayNameTranslationKey, out string displayNameFallbackString);
            return new TableSetTransferableGroupDef(definition, transferableGroupType, displayNameTranslationKey, displayNameFallbackString);
        }

        public static TableSetTransferableGroupDef Create(Definition definition, string transferableGroupType, string displayNameTranslationKey, string displayNameFallbackString)
        {
            return new TableSetTransferableGroupDef(definition, transferableGroupType, displayNameTranslationKey, displayNameFallbackString);
        }

        /// <summary>
        /// Take a row ["12", " - ", ""] with delegates [d0, d1, null]. Column 0 adds d0(prefix,
        /// "12"). Column 1 trims to "-", becomes empty and adds
        /// clearingTransferableTypesOnEmpty[1]. Column 2 is skipped because its delegate is null.
        /// No clearing resource names or recommendations are produced.
        /// </summary>
        protected override TransferableGroupInfo GetTransferableGroupInfo(BundleContext bundleContext, SourceData sourceData)
        {
            // Row and definition must have the same column count, since cells are matched to
            // delegates by index.
            if (sourceData.row.Length != _definition.serialToResourceNameDelegates.Length)
            {
                throw new InvalidOperationException(string.Format("Number of columns in a row mismatch {0} != {1}", sourceData.row.Length, _definition.serialToResourceNameDelegates.Length));
            }

            List<string> transferableGroupResourceNames = new List<string>();
            List<string> clearingTransferableTypes = new List<string>();

            for (int i = 0; i < sourceData.row.Length; i++)
            {
                string value = sourceData.row[i];
                var serialToResourceNameDelegate = _definition.serialToResourceNameDelegates[i];
                var clearingTransferableTypesOnEmpty = _definition.clearingTransferableTypesOnEmpty[i];

                // Cells must not be null, since Trim is called on each one.
                value = value.Trim();

                // A lone dash, after trimming, marks the cell as empty.
                if (value == "-")
                {
                    value = "";
                }

                // A column whose delegate is null is ignored whether or not its cell has a value.
                if (serialToResourceNameDelegate != null)
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        clearingTransferableTypes.AddRange(clearingTransferableTypesOnEmpty);
                    }
                    else
                    {
                        // The column's delegate receives the bundle's vendor prefix and the
                        // trimmed serial.
                        transferableGroupResourceNames.Add(serialToResourceNameDelegate(bundleContext.vendorBaseNamePrefix, value));
                    }
                }
            }

            return new TransferableGroupInfo(transferableGroupResourceNames, clearingTransferableTypes, new string[0], new string[0]);
        }

        public sealed class SourceData : ISourceData
        {
            public readonly string[] row;

            public SourceData(string[] row)
            {
                this.row = row;
            }

            /// <summary>
            /// Holds no resources, so disposal does nothing.
            /// </summary>
            public void Dispose()
            {
            }
        }

        public sealed class Definition
        {
            public readonly SerialToResourceNameDelegate[] serialToResourceNameDelegates;
            /// <summary>
            /// Stored as given, not copied, unlike the delegate list, which ToArray puts into a new
            /// array.
            /// </summary>
            public readonly string[][] clearingTransferableTypesOnEmpty;
            public Definition(IEnumerable<SerialToResourceNameDelegate> serialToResourceNameDelegates, string[][] clearingTransferableTypesOnEmpty)
            {
                this.serialToResourceNameDelegates = serialToResourceNameDelegates.ToArray();
                this.clearingTransferableTypesOnEmpty = clearingTransferableTypesOnEmpty;

                if (this.serialToResourceNameDelegates.Length != this.clearingTransferableTypesOnEmpty.Length)
                {
                    throw new ArgumentException(string.Format("this.serialToResourceNameDelegates.Length ({0}) != this.clearingTransferableTypesOnEmpty ({1})", this.serialToResourceNameDelegates.Length, this.clearingTransferableTypesOnEmpty.Length));
                }
            }

            /// <summary>
            /// Maps a prefix and a serial number taken from a cell to a group resource name.
            /// </summary>
            public delegate string SerialToResourceNameDelegate(string prefix, string no);

            public static Definition Create(IEnumerable<SerialToResourceNameDelegate> serialToResourceNameDelegates, string[][] clearingTransferableTypesOnEmpty)
            {
                return new Definition(serialToResourceNameDelegates, clearingTransferableTypesOnEmpty);
            }
        }
    }
}
