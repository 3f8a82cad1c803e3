/*
 * Holds one entry of a transferable group as a tagged value: Type picks which of five string
 * fields counts, and each getter checks both that Type matches and that the field is non-null
 * before returning it. Entries come from the five static factories, which reject null, empty and
 * whitespace-only strings, or are filled in place by FromProtobuf from the message's Body oneof.
 * ToProtobuf and FromProtobuf map the five Type values one-to-one onto the five oneof cases, so a
 * round trip keeps the same Type. CloneSpecificDeep copies only the field of the active case.
 */
using CyveZo.Common.Json;
using CyveZo.Protobuf.Transferables;


namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// Factory-built entries set one string field at a time, and reading any other property throws,
    /// so callers must branch on Type first.
    /// </summary>
    public sealed class TransferableGroupEntry : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEntry>
    {
        #region プロパティ

        /// <summary>
        /// The private setter means only the factories, CloneSpecificDeep and FromProtobuf assign
        /// it within this class.
        /// </summary>
        public TransferableGroupEntryType Type { get; private set; }

        private string transferableGroupId;
        // NOTE: 外部から値の変更を可能にしたい場合、先に projects/shared/ProtobufConverters/protoFiles/v5/Transferable.proto の定義を変更してください。定義変更で利用側へ影響を及ぼす可能性がありえるため、定義変更に関わるため慎重に検討してください。
        public string TransferableGroupId
        {
            get
            {
                // Example: an entry from CreateClear("x") throws here because its Type is Clear,
                // not TransferableGroup.
                if (Type != TransferableGroupEntryType.TransferableGroup) { throw new System.InvalidOperationException(); }
                // Only null is rejected here, not empty text, so an empty string read by
                // FromProtobuf is returned as is, unlike the factories, which refuse it.
                if (transferableGroupId == null) { throw new System.InvalidOperationException(); }
                return transferableGroupId;
            }
        }

        private string transferableId;
        /// <summary>
        /// Unlike the other fields, transferableId can also change after construction through
        /// SetTransferableId, which writes it without touching Type.
        /// </summary>
        public string TransferableId
        {
            get
            {
                // NOTE: setter を使わない方針に変更
                if (Type != TransferableGroupEntryType.Transferable) { throw new System.InvalidOperationException(); }
                if (transferableId == null) { throw new System.InvalidOperationException(); }
                return transferableId;
            }
        }

        /// <summary>
        /// Set by CreateClear, or by FromProtobuf when the ClearingTransferableType oneof case is
        /// present.
        /// </summary>
        private string clearingTransferableType;
        // NOTE: 外部から値の変更を可能にしたい場合、先に projects/shared/ProtobufConverters/protoFiles/v5/Transferable.proto の定義を変更してください。定義変更で利用側へ影響を及ぼす可能性がありえるため、定義変更に関わるため慎重に検討してください。
        public string ClearingTransferableType
        {
            get
            {
                if (Type != TransferableGroupEntryType.Clear) { throw new System.InvalidOperationException(); }
                if (clearingTransferableType == null) { throw new System.InvalidOperationException(); }
                return clearingTransferableType;
            }
        }

        /// <summary>
        /// Set by CreateClearByResourceName, or by FromProtobuf for the
        /// ClearingTransferableResourceName case.
        /// </summary>
        private string clearingTransferableResourceName;
        // NOTE: 外部から値の変更を可能にしたい場合、先に projects/shared/ProtobufConverters/protoFiles/v5/Transferable.proto の定義を変更してください。定義変更で利用側へ影響を及ぼす可能性がありえるため、定義変更に関わるため慎重に検討してください。
        public string ClearingTransferableResourceName
        {
            get
            {
                if (Type != TransferableGroupEntryType.ClearByResourceName) { throw new System.InvalidOperationException(); }
                if (clearingTransferableResourceName == null) { throw new System.InvalidOperationException(); }
                return clearingTransferableResourceName;
            }
        }

        /// <summary>
        /// Set by CreateRecommendedTransferableGroup, or by FromProtobuf for the
        /// RecommendedTransferableGroupId case.
        /// </summary>
        private string recommendedTransferableGroupId;
        // NOTE: 外部から値の変更を可能にしたい場合、先に projects/shared/ProtobufConverters/protoFiles/v5/Transferable.proto の定義を変更してください。定義変更で利用側へ影響を及ぼす可能性がありえるため、定義変更に関わるため慎重に検討してください。
        public string RecommendedTransferableGroupId
        {
            get
            {
                if (Type != TransferableGroupEntryType.RecommendedTransferableGroup) { throw new System.InvalidOperationException(); }
                if (recommendedTransferableGroupId == null) { throw new System.InvalidOperationException(); }
                return recommendedTransferableGroupId;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Leaves Type at the enum's default and every field null. FromProtobuf is what fills such
        /// an instance, since each factory creates its own object.
        /// </summary>
        public TransferableGroupEntry()
        { }

        /// <summary>
        /// The clone gets Type and only the field of the active case, so other fields stay null
        /// even if the source has them set. Sharing the string references is enough for a deep copy
        /// because strings are immutable.
        /// </summary>
        public TransferableGroupEntry CloneSpecificDeep()
        {
            TransferableGroupEntry cloned = new TransferableGroupEntry();
            cloned.Type = Type;

            switch (Type)
            {
                case TransferableGroupEntryType.TransferableGroup:
                    cloned.transferableGroupId = transferableGroupId;
                    break;
                case TransferableGroupEntryType.Transferable:
                    cloned.transferableId = transferableId;
                    break;
                case TransferableGroupEntryType.Clear:
                    cloned.clearingTransferableType = clearingTransferableType;
                    break;
                case TransferableGroupEntryType.ClearByResourceName:
                    cloned.clearingTransferableResourceName = clearingTransferableResourceName;
                    break;
                case TransferableGroupEntryType.RecommendedTransferableGroup:
                    cloned.recommendedTransferableGroupId = recommendedTransferableGroupId;
                    break;
                // Reached when Type holds a value outside the five cases, so such an entry cannot
                // be cloned.
                default:
                    throw new System.InvalidOperationException();
            }

            return cloned;
        }

        /// <summary>
        /// Each factory sets Type and its one matching field together, so the matching getter never
        /// sees null. Null, "" and whitespace such as "  " all raise ArgumentException.
        /// </summary>
        public static TransferableGroupEntry CreateTransferableGroup(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { throw new System.ArgumentException(nameof(id)); }
            return new TransferableGroupEntry() { Type = TransferableGroupEntryType.TransferableGroup, transferableGroupId = id };
        }

        public static TransferableGroupEntry CreateTransferable(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { throw new System.ArgumentException(nameof(id)); }
            return new TransferableGroupEntry() { Type = TransferableGroupEntryType.Transferable, transferableId = id };
        }

        /// <summary>不適切であることが判明したやつを捨てるやつ型</summary>
        public static TransferableGroupEntry CreateClear(string type)
        {
            if (string.IsNullOrWhiteSpace(type)) { throw new System.ArgumentException(nameof(type)); }
            return new TransferableGroupEntry() { Type = TransferableGroupEntryType.Clear, clearingTransferableType = type };
        }

        public static TransferableGroupEntry CreateClearByResourceName(string resourceName)
        {
            if (string.IsNullOrWhiteSpace(resourceName)) { throw new System.ArgumentException(nameof(resourceName)); }
            return new TransferableGroupEntry() { Type = TransferableGroupEntryType.ClearByResourceName, clearingTransferableResourceName = resourceName };
        }

        /// <summary>ランダム生成システム利用時に推奨するが、ユーザーは任意に選択できる、な雰囲気で使ってください</summary>
        public static TransferableGroupEntry CreateRecommendedTransferableGroup(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { throw new System.ArgumentException(nameof(id)); }
            return new TransferableGroupEntry() { Type = TransferableGroupEntryType.RecommendedTransferableGroup, recommendedTransferableGroupId = id };
        }

        #endregion

        #region IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableGroupEntry>

        /// <summary>
        /// Sets exactly one oneof member, so the message's BodyCase becomes the case that matches
        /// Type. Example: a Clear entry writes ClearingTransferableType and reads back through
        /// FromProtobuf as Clear.
        /// </summary>
        public CyveZo.Protobuf.Transferables.TransferableGroupEntry ToProtobuf()
        {
            CyveZo.Protobuf.Transferables.TransferableGroupEntry serialized = new CyveZo.Protobuf.Transferables.TransferableGroupEntry();

            switch (Type)
            {
                case TransferableGroupEntryType.TransferableGroup:
                    serialized.TransferableGroupId = transferableGroupId;
                    break;
                case TransferableGroupEntryType.Transferable:
                    serialized.TransferableId = transferableId;
                    break;
                case TransferableGroupEntryType.Clear:
                    serialized.ClearingTransferableType = clearingTransferableType;
                    break;
                case TransferableGroupEntryType.ClearByResourceName:
                    serialized.ClearingTransferableResourceName = clearingTransferableResourceName;
                    break;
                case TransferableGroupEntryType.RecommendedTransferableGroup:
                    serialized.RecommendedTransferableGroupId = recommendedTransferableGroupId;
                    break;
                // An entry whose Type is outside the five cases cannot be serialized.
                default:
                    throw new System.InvalidOperationException();
            }

            return serialized;
        }

        /// <summary>
        /// Each case assigns Type and its matching field together and returns at once. Fields left
        /// from an earlier state of a reused instance are not cleared, but the getters still expose
        /// only the one that matches the new Type.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Transferables.TransferableGroupEntry serialized)
        {
            switch (serialized.BodyCase)
            {
                case CyveZo.Protobuf.Transferables.TransferableGroupEntry.BodyOneofCase.TransferableGroupId:
                    Type = TransferableGroupEntryType.TransferableGroup;
                    transferableGroupId = serialized.TransferableGroupId;
                    return;
                case CyveZo.Protobuf.Transferables.TransferableGroupEntry.BodyOneofCase.TransferableId:
                    Type = TransferableGroupEntryType.Transferable;
                    transferableId = serialized.TransferableId;
                    return;
                case CyveZo.Protobuf.Transferables.TransferableGroupEntry.BodyOneofCase.ClearingTransferableType:
                    Type = TransferableGroupEntryType.Clear;
                    clearingTransferableType = serialized.ClearingTransferableType;
                    return;
                case CyveZo.Protobuf.Transferables.TransferableGroupEntry.BodyOneofCase.ClearingTransferableResourceName:
                    Type = TransferableGroupEntryType.ClearByResourceName;
                    clearingTransferableResourceName = serialized.ClearingTransferableResourceName;
                    return;
                case CyveZo.Protobuf.Transferables.TransferableGroupEntry.BodyOneofCase.RecommendedTransferableGroupId:
                    Type = TransferableGroupEntryType.RecommendedTransferableGroup;
                    recommendedTransferableGroupId = serialized.RecommendedTransferableGroupId;
                    return;
                // A message with no body member set has BodyCase None, which lands here and
                // throws.
                default:
                    throw new System.InvalidOperationException();
            }
        }

        #endregion

        #region CyveZo internal

        /// <summary>
        /// Writes only transferableId and leaves Type as it was. TransferableId returns this value
        /// only if Type is already Transferable, and a null written here makes that getter throw.
        /// </summary>
        public void SetTransferableId(string id)
        {
            this.transferableId = id;
        }

        #endregion
    }
}
