/*
 * Caches UnityEngine.Input key queries per key code, plus the typed-text string, so that repeated
 * queries within one cache lifetime reach the engine only once. Each key method checks its own
 * dictionary first. On a miss it calls Input, stores the result and returns it. The down, held and
 * up queries are cached separately, so a hit in one never answers another. Cached values, both
 * true and false, are returned unchanged until Clear() drops them all.
 */
using System.Collections.Generic;

namespace MilaBex.UI.Shortcut
{
    // フレーム中に Input クラスの関数を何度も呼び出すのは効率が悪いので、
    // 呼び出し結果をキャッシュするクラス
    // キャッシュは Clear() で破棄する
    // ライフサイクルを明確にするために意図的に UnityEngine.Input のラッパーになっている
    // 結果は bool の Dictionary に保存している
    public sealed class CachedKeyInput
    {
        private readonly Dictionary<UnityEngine.KeyCode, bool> _getKeyResults = new Dictionary<UnityEngine.KeyCode, bool>();
        private readonly Dictionary<UnityEngine.KeyCode, bool> _getKeyDownResults = new Dictionary<UnityEngine.KeyCode, bool>();
        private readonly Dictionary<UnityEngine.KeyCode, bool> _getKeyUpResults = new Dictionary<UnityEngine.KeyCode, bool>();
        /// <summary>
        /// Null means the engine has not been read yet, and any non-null result counts as cached.
        /// </summary>
        private string? _inputString = null;

        public void Clear()
        {
            _getKeyResults.Clear();
            _getKeyDownResults.Clear();
            _getKeyUpResults.Clear();
            // Resetting to null makes the next InputString read query the engine again.
            _inputString = null;
        }

        public string InputString
        {
            get
            {
                if (_inputString == null)
                {
                    _inputString = UnityEngine.Input.inputString;
                }
                return _inputString;
            }
        }

        public bool GetKey(UnityEngine.KeyCode keyCode)
        {
            if (_getKeyResults.TryGetValue(keyCode, out var result))
            {
                return result;
            }
            else
            {
                var r = UnityEngine.Input.GetKey(keyCode);
                // False results are stored too, so a key that is not held is also queried only
                // once until Clear().
                _getKeyResults[keyCode] = r;
                return r;
            }
        }

        public bool GetKeyDown(UnityEngine.KeyCode keyCode)
        {
            if (_getKeyDownResults.TryGetValue(keyCode, out var result))
            {
                return result;
            }
            else
            {
                var r = UnityEngine.Input.GetKeyDown(keyCode);
                _getKeyDownResults[keyCode] = r;
                return r;
            }
        }

        public bool GetKeyUp(UnityEngine.KeyCode keyCode)
        {
            if (_getKeyUpResults.TryGetValue(keyCode, out var result))
            {
                return result;
            }
            else
            {
                var r = UnityEngine.Input.GetKeyUp(keyCode);
                _getKeyUpResults[keyCode] = r;
                return r;
            }
        }
    }
}
