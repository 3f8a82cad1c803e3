/*
 * Serializable record of where to fetch a bundle and which cached version it is, stored entirely
 * as strings so JsonUtility can serialize it and round-trip it through Base64-encoded UTF-8 JSON.
 * Each getter parses and validates its field on every read and throws InvalidOperationException on
 * bad data. IsValid calls all the getters and turns any exception into false.
 * AsyncResourceRequestOption carries an optional timeout for asynchronous requests.
 */
using System;
using System.Text;
using UnityEngine;

namespace CyveZo
{

namespace AssetStorage
{

[Serializable]
public sealed class AssetBundleUriData
{
    #region Serializable
    [SerializeField]
    private string uriString;

    [SerializeField]
    private SerializableNullableString cacheName;

    [SerializeField]
    private string hashString;

    [SerializeField]
    private string crcString;
    #endregion

    public AssetBundleUriData(Uri uri, string cacheName, Hash128 hash, uint crc)
    {
        if (uri == null || !uri.IsAbsoluteUri)
        {
            throw new ArgumentException(nameof(uri));
        }
        // A null cacheName is allowed and means "no cache name". An empty or whitespace-only one
        // is rejected.
        if (cacheName != null && string.IsNullOrWhiteSpace(cacheName))
        {
            throw new ArgumentException(nameof(cacheName));
        }

        this.uriString = uri.AbsoluteUri;
        this.cacheName = new SerializableNullableString(cacheName);
        this.hashString = hash.ToString();
        // The crc is stored as decimal text, for example 255 becomes "255", and Crc parses it back
        // with uint.TryParse.
        this.crcString = crc.ToString();
    }

    public static AssetBundleUriData FromBase64String(string base64String)
    {
        var bytes = Convert.FromBase64String(base64String);
        var json = Encoding.UTF8.GetString(bytes);
        var data = JsonUtility.FromJson<AssetBundleUriData>(json);
        // JsonUtility places no constraints on field contents, so the decoded data is validated
        // here. The JSON is logged before the exception is thrown.
        if (!data.IsValid)
        {
            Debug.LogError(json);
            throw new ArgumentException(nameof(base64String));
        }
        return data;
    }

    public string ToBase64String()
    {
        var json = JsonUtility.ToJson(this);
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
    }

    public Uri Uri
    {
        get
        {
            if (!Uri.IsWellFormedUriString(uriString, UriKind.Absolute))
            {
                throw new InvalidOperationException($"uriString: {uriString} is ill-formed");
            }
            return new Uri(uriString);
        }
    }

    public string CacheName
    {
        get
        {
            // A null cache name round-trips as null rather than as an empty string.
            if (!cacheName.HasValue())
            {
                return null;
            }
            return cacheName.GetValue();
        }
    }

    public Hash128 Hash
    {
        get
        {
            if (string.IsNullOrWhiteSpace(hashString))
            {
                throw new InvalidOperationException("hashString is invalid");
            }
            var hash = Hash128.Parse(hashString);
            // A string that parses still has to produce a hash that reports isValid.
            if (!hash.isValid)
            {
                throw new InvalidOperationException($"Invalid hash: {hash}");
            }
            return hash;
        }
    }

    public uint Crc
    {
        get
        {
            if (string.IsNullOrWhiteSpace(crcString))
            {
                throw new InvalidOperationException("crcString is invalid");
            }
            // Only decimal text parses, so a hex value such as "000000ff" is rejected.
            if (!uint.TryParse(crcString, out var crc))
            {
                throw new InvalidOperationException("Invalid crc: " + crcString);
            }
            return crc;
        }
    }

    public bool IsValid
    {
        get
        {
            try
            {
                // 値を取得できたら、無効な値がないということで有効
                var _ = Uri;
                var __ = CacheName;
                var ___ = Hash;
                var ____ = Crc;
            }
            catch (Exception error)
            {
                Debug.LogException(error);
                return false;
            }

            return true;
        }
    }

}

public sealed class AsyncResourceRequestOption
{
    /// <summary>
    /// In AssetBundleDownloader.Load, a null timeout leaves the web request without a timeout.
    /// </summary>
    public int? TimeoutMilliseconds { get; }

    public AsyncResourceRequestOption(int? timeoutMilliseconds = null)
    {
        TimeoutMilliseconds = timeoutMilliseconds;
    }
}

}

}
