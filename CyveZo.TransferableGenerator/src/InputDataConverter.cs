/*
 * Maps an input-data object to a typed source-data object by looking up a converter delegate keyed
 * on the pair (runtime input type, requested source-data type). ConvertTo builds that key from
 * inputData.GetType() and typeof(SourceData), finds the delegate in the static conversion table
 * and runs it. It then checks that the returned source data has the requested type and rewraps it
 * for the caller. A Result owns its source data until MoveOutSourceData hands it off; data still
 * held when the Result is turned into dispose data is disposed by DoDispose.
 */
#nullable enable

using System;
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConverters;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using BaseBodySourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.BaseBody.SourceData;
using SkinSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Skin.SourceData;
using SkinOverlaySourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.SkinOverlay.SourceData;
using ColorableTextureAndMaterialSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableTextureAndMaterial.SourceData;
using ColorableOverlayTextureAndMaterialSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.ColorableOverlayTextureAndMaterial.SourceData;
using IrisTextureAndMaterialSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.IrisTextureAndMaterial.SourceData;
using OverlaySourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Overlay.SourceData;
using HairSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Hair.SourceData;
using AttachmentSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Attachment.SourceData;
using GlassesSourceData = CyveZo.TransferableGenerator.SpecificCollectionGenerators.Glasses.SourceData;
using TableSetSourceData = CyveZo.TransferableGenerator.Definition.TableSetTransferableGroupDef.SourceData;

namespace CyveZo.TransferableGenerator
{
    public static class InputDataConverter
    {
        /// <summary>
        /// Every converter in the table has this shape and returns a Result typed only as
        /// ISourceData, so ConvertTo must check that the data inside is the type the caller asked
        /// for.
        /// </summary>
        public delegate Result<ISourceData> ConvertDelegate(
            BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs, ITransferableGroupDef transferableGroupDef);
        
        #region private
        
        /// <summary>
        /// Key of the conversion table. Equality compares both types exactly and in order, so (A,
        /// B) and (B, A) are different keys. A subclass of a registered input type matches no key,
        /// because the lookup uses the runtime type as is.
        /// </summary>
        sealed class TypePath : IEquatable<TypePath>
        {
            private readonly Type fromType;
            private readonly Type toType;
            
            TypePath(Type fromType, Type toType)
            {
                this.fromType = fromType;
                this.toType = toType;
            }

            public static TypePath Create(Type fromType, Type toType)
            {
                return new TypePath(fromType, toType);
            }

            public bool Equals(TypePath other)
            {
                if (other is null)
                {
                    return false;
                }

                return ReferenceEquals(this, other) || fromType == other.fromType && toType == other.toType;
            }

            public override bool Equals(object obj)
            {
                return ReferenceEquals(this, obj) || obj is TypePath other && Equals(other);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // unchecked lets the multiplication wrap on overflow instead of throwing in a
                    // checked build. Multiplying only the first hash by 397 makes the hash depend
                    // on order, matching Equals. Equal paths always hash alike because equal types
                    // hash alike.
                    return (fromType.GetHashCode() * 397) ^ toType.GetHashCode();
                }
            }
        }
        
        /// <summary>
        /// The collection initializer calls Add, so each TypePath may appear only once; a repeated
        /// pair would throw while the static class initializes. Skin has two sections, but their
        /// keys differ by input type. For every target with a V1VRoidFileInputData entry,
        /// V1TransferableGroupInputData routes to the same V1VRoidFile converter; for clothing,
        /// V1VRoidFileWithAlphaMaskInputData does too.
        /// </summary>
        private static readonly Dictionary<TypePath, ConvertDelegate> _conversionTable = new()
        {
            /*
             * BaseBody
             */
            {
                TypePath.Create(typeof(BetaVRoidFileInputData), typeof(BaseBodySourceData)),
                BetaVRoidFileToBaseBodyConverter.Convert
            },
            {
                TypePath.Create(typeof(FixedParameterInputData), typeof(BaseBodySourceData)),
                FixedParameterToBaseBodyConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(BaseBodySourceData)),
                V1VRoidFileToBaseBodyConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(BaseBodySourceData)),
                V1VRoidFileToBaseBodyConverter.Convert
            },
            /*
             * Skin
             */
            {
                TypePath.Create(typeof(TextureWithNormalMapInputData), typeof(SkinSourceData)),
                TextureWithNormalMapToSkinConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(SkinSourceData)),
                V1VRoidFileToSkinConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(SkinSourceData)),
                V1VRoidFileToSkinConverter.Convert
            },
            /*
             * SkinOverlay
             */
            {
                TypePath.Create(typeof(SingleTextureInputData), typeof(SkinOverlaySourceData)),
                SingleTextureToSkinOverlayConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(SkinOverlaySourceData)),
                V1VRoidFileToSkinOverlayConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(SkinOverlaySourceData)),
                V1VRoidFileToSkinOverlayConverter.Convert
            },
            /*
             * Skin
             */
            {
                TypePath.Create(typeof(BetaVRoidFileInputData), typeof(SkinSourceData)),
                BetaVRoidFileToSkinConverter.Convert
            },
            /*
             * ColorableTextureAndMaterial
             */
            {
                TypePath.Create(typeof(BetaVRoidFileInputData), typeof(ColorableTextureAndMaterialSourceData)),
                BetaVRoidFileToColorableTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(ColorableTextureAndMaterialSourceData)),
                V1VRoidFileToColorableTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(ColorableTextureAndMaterialSourceData)),
                V1VRoidFileToColorableTextureAndMaterialConverter.Convert
            },
            /*
             * ColorableOverlayTextureAndMaterial
             */
            {
                TypePath.Create(typeof(BetaVRoidFileInputData), typeof(ColorableOverlayTextureAndMaterialSourceData)),
                BetaVRoidFileToColorableOverlayTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(ColorableOverlayTextureAndMaterialSourceData)),
                V1VRoidFileToColorableOverlayTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(ColorableOverlayTextureAndMaterialSourceData)),
                V1VRoidFileToColorableOverlayTextureAndMaterialConverter.Convert
            },
            /*
             * IrisTextureAndMaterial
             */
            {
                TypePath.Create(typeof(BetaVRoidFileInputData), typeof(IrisTextureAndMaterialSourceData)),
                BetaVRoidFileToIrisTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(IrisTextureAndMaterialSourceData)),
                V1VRoidFileToIrisTextureAndMaterialConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(IrisTextureAndMaterialSourceData)),
                V1VRoidFileToIrisTextureAndMaterialConverter.Convert
            },
            /*
             * Overlay
             */
            {
                TypePath.Create(typeof(SingleTextureInputData), typeof(OverlaySourceData)),
                SingleTextureToOverlayConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(OverlaySourceData)),
                V1VRoidFileToOverlayConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(OverlaySourceData)),
                V1VRoidFileToOverlayConverter.Convert
            },
            /*
             * Hair
             */
            {
                TypePath.Create(typeof(MultipleBetaVRoidFileInputData), typeof(HairSourceData)),
                MultipleBetaVRoidFileToHairConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(HairSourceData)),
                V1VRoidFileToHairConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(HairSourceData)),
                V1VRoidFileToHairConverter.Convert
            },
            {
                TypePath.Create(typeof(SingleTextureInputData), typeof(HairSourceData)),
                SingleTextureToHairConverter.Convert
            },
            /*
             * Attachment
             */
            {
                TypePath.Create(typeof(SingleTextureInputData), typeof(AttachmentSourceData)),
                SingleTextureToAttachmentConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(AttachmentSourceData)),
                V1VRoidFileToAttachmentConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(AttachmentSourceData)),
                V1VRoidFileToAttachmentConverter.Convert
            },
            /*
             * Glasses
             */
            {
                TypePath.Create(typeof(GlassesTexturesInputData), typeof(GlassesSourceData)),
                GlassesTexturesToGlassesConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(GlassesSourceData)),
                V1VRoidFileToGlassesConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(GlassesSourceData)),
                V1VRoidFileToGlassesConverter.Convert
            },
            /*
             * Table
             */
            {
                TypePath.Create(typeof(TableRowInputData), typeof(TableSetSourceData)),
                TableRowToTableSetConverter.Convert
            },
            /*
             * Clothing
             */
            {
                TypePath.Create(typeof(ClothingBetaVRoidFileInputData), typeof(LayeredClothingSourceData)),
                BetaVRoidFileToClothingConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileInputData), typeof(LayeredClothingSourceData)),
                V1VRoidFileToLayeredClothingConverter.Convert
            },
            {
                TypePath.Create(typeof(V1VRoidFileWithAlphaMaskInputData), typeof(LayeredClothingSourceData)),
                V1VRoidFileToLayeredClothingConverter.Convert
            },
            {
                TypePath.Create(typeof(V1TransferableGroupInputData), typeof(LayeredClothingSourceData)),
                V1VRoidFileToLayeredClothingConverter.Convert
            },
        };

        /// <summary>
        /// Pairs a converted source-data object with an optional resource name. It owns that object
        /// until MoveOutSourceData transfers it to the caller.
        /// </summary>
        public sealed class Result<SourceDataType> : DisposableBase
            where SourceDataType : class, ISourceData
        {
            /// <summary>
            /// SourceData reads the wrapped object in place without taking ownership; IsMovedOut
            /// records whether it has been taken.
            /// </summary>
            private readonly UnmanagedReferenceMember<SourceDataType> _sourceData;
            public SourceDataType SourceData => _sourceData.Body;

            /// <summary>
            /// Passed through from the converter unchanged; may be null.
            /// </summary>
            public string? GivenTransferableResourceName { get; }

            /// <summary>
            /// Holds whatever data the Result still owned when it was turned into dispose data.
            /// DoDispose disposes it, or does nothing when it holds null.
            /// </summary>
            sealed class DisposeData : IDisposeData
            {
                private readonly SourceDataType? _sourceData;

                public DisposeData(SourceDataType? sourceData)
                {
                    _sourceData = sourceData;
                }

                public void DoDispose()
                {
                    _sourceData?.Dispose();
                }
            }
            
            public Result(SourceDataType sourceData, string? givenTransferableResourceName)
            {
                _sourceData = new UnmanagedReferenceMember<SourceDataType>(sourceData);
                GivenTransferableResourceName = givenTransferableResourceName;
            }

            /// <summary>
            /// Transfers ownership to the caller. Afterwards the Result's dispose data holds null,
            /// so disposing the Result leaves the returned object untouched.
            /// </summary>
            public SourceDataType MoveOutSourceData()
            {
                return _sourceData.MoveOut();
            }
            
            /// <summary>
            /// Takes the data only if it was not already moved out; otherwise default (null) is
            /// stored, so data handed to a caller is not disposed here.
            /// </summary>
            protected override IDisposeData MoveToDisposeData()
            {
                return new DisposeData(!_sourceData.IsMovedOut ? _sourceData.MoveOut() : default);
            }
        }
        
        #endregion
        
        /// <summary>
        /// Example: ConvertTo&lt;HairSourceData&gt; with a V1TransferableGroupInputData builds the
        /// key (V1TransferableGroupInputData, HairSourceData) and runs
        /// V1VRoidFileToHairConverter.Convert.
        /// </summary>
        public static Result<SourceData> ConvertTo<SourceData>(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs, ITransferableGroupDef transferableGroupDef) where SourceData : class, ISourceData
        {
            // The runtime type is used, not the static type of the parameter, and it must match a
            // table key exactly.
            var inputDataType = inputData.GetType();
            var typePath = TypePath.Create(inputDataType, typeof(SourceData));
            
            // A pair with no registered converter raises ArgumentException naming both types.
            if (!_conversionTable.TryGetValue(typePath, out var convertFunc))
            {
                throw new ArgumentException($"Conversion path: {inputDataType} -> {typeof(SourceData)} not found");
            }
            
            var result = convertFunc(bundleContext, inputData, inputDataConvertArgs, transferableGroupDef);
            // A converter that returns null is reported here rather than failing later on a null
            // dereference.
            if (result is null)
            {
                throw new ArgumentException($"Conversion {inputDataType} -> {typeof(SourceData)} applied but the delegate returned null");
            }

            // Guards against a converter producing the wrong source-data type for this key;
            // without it, the cast below would throw InvalidCastException.
            if (result.SourceData is not SourceData src)
            {
                throw new ArgumentException($"Conversion {inputDataType} -> {typeof(SourceData)} applied but the delegate returned invalid type ({result.GetType()})");
            }

            // Ownership is taken out before disposing the untyped Result, so its dispose data
            // holds null and the source data is not disposed with it.
            var sourceData = result.MoveOutSourceData();
            result.Dispose();
            
            // Rewraps the data with the same resource name in a Result typed for the caller, who
            // now owns it. The cast succeeds because of the type check above.
            return new Result<SourceData>((SourceData) sourceData, result.GivenTransferableResourceName);
        }
    }
}
