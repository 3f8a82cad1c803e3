/*
 * Holds application-level state saved through protobuf: one set of VRM 0 export settings, with a
 * deep copy and conversion in both directions.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.AppState;

    public sealed class AppState : IProtobufConvertibleObject<Protobuf>
    {
        public Vrm0Export Vrm0Export { get; set; }

        public static AppState CreateEmpty()
        {
            return new AppState();
        }

        public AppState()
        {
            Vrm0Export = new Vrm0Export();
        }

        public AppState CloneSpecificDeep()
        {
            return new AppState()
            {
                Vrm0Export = Vrm0Export.CloneSpecificDeep()
            };
        }

        public Protobuf ToProtobuf()
        {
            return new Protobuf()
            {
                Vrm0Export = Vrm0Export.ToProtobuf()
            };
        }

        /// <summary>
        /// A message with no export settings resets them to a new default instance. Otherwise the
        /// Vrm0Export object already held is kept and overwritten field by field.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            if (serialized.Vrm0Export == null)
            {
                Vrm0Export = new Vrm0Export();
                return;
            }
            Vrm0Export.FromProtobuf(schemaVersion, serialized.Vrm0Export);
        }
    }
}
