/*
 * Counts references to a file system: the count starts at one, and the object is valid while the
 * count is one or more. Once decrements bring the count to zero, it is invalid, and both increment
 * and decrement throw InvalidOperationException.
 */
using System;

namespace CyveZo.AssetStorage
{
    /// <summary>
    /// ファイルシステムの参照カウンタ
    /// </summary>
    public sealed class DummyFileSystemReferenceCounter
    {
        int referenceCount;

        public bool IsValid => referenceCount >= 1;

        /// <summary>
        /// 初期値は有効な状態 (参照カウント 1) にする
        /// </summary>
        public DummyFileSystemReferenceCounter()
        {
            referenceCount = 1;
        }

        public void IncrementReferenceCount()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException("Already disposed");
            }

            referenceCount++;
        }

        public void DecrementReferenceCount()
        {
            if (!IsValid)
            {
                throw new InvalidOperationException("Already disposed");
            }

            referenceCount--;
        }
    }
}
