/*
 * Pairs a content cryptable with a BytesModifier built from its DecryptBinary, so an
 * AssetBundleFileSystem given that modifier decrypts every byte read. GetDefault builds these
 * settings around NullEncryption.
 */
using CyveZo.Common.Crypt;

namespace CyveZo.AssetStorage
{
	public sealed class Settings
	{
		public readonly ICryptable assetBundleContentCryptable;
		public readonly AssetBundleFileSystem.BytesModifier assetBundleBytesModifier;

		public Settings(ICryptable assetBundleContentCryptable)
		{
            this.assetBundleContentCryptable = assetBundleContentCryptable;
            assetBundleBytesModifier = new AssetBundleFileSystem.BytesModifier(assetBundleContentCryptable.DecryptBinary);
		}

		public static Settings GetDefault()
		{
			return new Settings(new NullEncryption());
		}
	}
}
