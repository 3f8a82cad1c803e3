/*
 * Immutable pair of a bundle name and a path inside that bundle, validated on construction. It
 * converts to and from the catalog's serializable address types, with a null address mapping to an
 * empty nullable address.
 */
using System;
using VRCA = CyveZo.AssetStorage.ScriptableObjects.CyveZoAssetCatalog;

namespace CyveZo.AssetStorage
{

public sealed class BundleContentAddress
{
    public readonly string bundle;
    public readonly string path;

    public BundleContentAddress(string bundle, string path)
    {
        // The bundle name is checked before the path, so an address with both values bad reports
        // the bundle problem.
        BundleNameUtil.CheckBundleName(bundle);
        if (string.IsNullOrWhiteSpace(path))
        {
            throw new ArgumentException(nameof(path));
        }

        this.bundle = bundle;
        this.path = path;
    }

    public static BundleContentAddress FromSerializable(VRCA.Address address)
    {
        // Going through the constructor means deserialized addresses are validated as well.
        return new BundleContentAddress(address.bundle, address.path);
    }

    public VRCA.Address ToSerializable()
    {
        return new VRCA.Address(bundle, path);
    }

    public static BundleContentAddress FromSerializableNullable(VRCA.SerializableNullableAddress address)
    {
        // An absent nullable address becomes null rather than an address object.
        if (!address.HasValue())
        {
            return null;
        }
        return FromSerializable(address.GetValue());
    }
}

public static class BundleContentAddressExtension
{
    public static VRCA.SerializableNullableAddress ToSerializableNullable(this BundleContentAddress address)
    {
        // As an extension method this can be called on a null reference, and the null-conditional
        // operator then wraps null, producing an address that reports no value.
        return new VRCA.SerializableNullableAddress(address?.ToSerializable());
    }
}

}
