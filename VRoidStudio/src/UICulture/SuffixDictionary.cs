/*
 * Translates keys within a fixed prefix: the indexer joins the prefix and the key with a dot and
 * looks the result up through Translator, so prefix A.B with key C looks up A.B.C.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.UICulture
{
    public class SuffixDictionary
    {
        private readonly string _prefix;
        private readonly Dictionary<string,string> _suffixTable;

        public SuffixDictionary(string given)
        {
            _prefix = given;
        }


        public SuffixDictionary(Dictionary<string,string> suffixTable , string given)
        {
            _prefix = given;
            _suffixTable = suffixTable;
        }

        public string this[string key]
        {
            get
            {
                return Translator.Translate(_prefix + '.' + key);
            }
        }
    }
}
