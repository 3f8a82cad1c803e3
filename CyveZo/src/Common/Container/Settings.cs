/*
 * Carries the cryptable that encrypts and decrypts container payloads. GetDefault supplies a
 * NullEncryption instance.
 */
using CyveZo.Common.Crypt;

namespace CyveZo.Common.Container
{
    public sealed class Settings
    {
        public readonly ICryptable modelDataCryptable;

        public Settings(ICryptable modelDataCryptable)
        {
            this.modelDataCryptable = modelDataCryptable;
        }

        public static Settings GetDefault()
            => new Settings(new NullEncryption());
    }
}
