/*
 * Stores restorable data as byte arrays in a dictionary in memory under fresh GUID keys; the
 * public dictionary must be assigned before Put, Get or Delete.
 */
using System;
using System.Collections.Generic;

namespace CyveZo.Restorable
{
    public sealed class InMemoryRestorationStorage : IRestorationStorage
    {
        public Dictionary<string, byte[]> dictionary;

        public string GetNewKey()
        {
            // The "N" format gives 32 hex digits without hyphens.
            return Guid.NewGuid().ToString("N");
        }

        public void Put(string key, byte[] data)
        {
            dictionary[key] = data;
        }

        public byte[] Get(string key)
        {
            // An unknown key throws KeyNotFoundException.
            return dictionary[key];
        }

        public void Delete(string key)
        {
            dictionary.Remove(key);
        }
    }
}
