/*
 * Reconciles an observable collection with a source sequence in three passes: removal, creation
 * and optional reordering, all matched through the caller's comparer. Matching uses linear search,
 * so each pass is quadratic in the list sizes. The source is enumerated several times and must
 * yield the same items in the same order each time. Removed items are disposed if they are
 * IDisposable.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MilaBex.UI.Util
{
    // 既存パーツのリストに未作成の新規パーツのリストを適用するときに利用する。
    //
    // 手順
    // * 既存パーツのリストは、まず新規パーツのリストにマージしたときに削除されるパーツを落とす
    // * 次に、既存パーツリストに存在しなかった新規パーツを新規で作成して加える
    // * そしてリストのアイテムが新規パーツのアイテムと一致するようソートする
    //
    // 例：既存パーツ ACB、新規パーツ ABCD → ACBD → ABCD
    //
    // 新規パーツの中に既存パーツのリスト中のパーツと重複したIDのものが存在したときは、既存パーツを優先して置換しない
    // それをした場合に選択状態が狂うため
    //
    // ObjectModel はスレッドセーフではないので、複数スレッドからの操作が必要なときは注意。
    public static class ObservableCollectionUtil
    {
        public static void Apply<T, S>(this ObservableCollection<T> destination, IEnumerable<S> source, Func<T, S, bool> comparer, Func<S, T> creator, bool needsSort = true)
        {
            // ソースにないアイテムを削除する
            int destinationIndex = 0;
            while (destinationIndex < destination.Count)
            {
                var destinationItem = destination[destinationIndex];
                // FindIndex passes (entry, item) as (S, T), so the lambda swaps them to fit
                // comparer's (T, S) order.
                var index = FindIndex(source, destinationItem, (s, t) => comparer(t, s));
                if (index == null)
                {
                    // The cast to object allows the type test on an unconstrained T.
                    if ((object)destinationItem is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                    destination.RemoveAt(destinationIndex);
                    // Skips the increment because RemoveAt shifts the next item into this index.
                    continue;
                }

                ++destinationIndex;
            }

            // ソースに存在して、デスティネーションに存在しないアイテムを作成して加える
            foreach (var sourceItem in source)
            {
                var index = FindIndex(destination, sourceItem, comparer);
                // ソースにはあるがデスティネーションにないものは作成して加える
                if (index == null)
                {
                    // New items are appended at the end. In the example, ACB becomes ACBD before
                    // sorting.
                    destination.Add(creator(sourceItem));
                }
            }

            if (!needsSort)
            {
                return;
            }

            // ソートする
            foreach ((var sourceItem, var sourceIndex) in source.WithIndex())
            {
                // Everything before sourceIndex is already in source order, so each Move only
                // pulls the match forward into place. Tracing ACBD against source ABCD: A stays at
                // 0, B is found at 2 and moved to 1, giving ABCD, and C and D are already in
                // place.
                var index = FindIndex(destination, sourceItem, comparer);
                if (index == null)
                {
                    // Reached if an item made by creator isn't matched by comparer, or if the
                    // source yields different items on this enumeration.
                    throw new InvalidOperationException("Item in destination not found");
                }
                if (index != sourceIndex)
                {
                    destination.Move((int)index, sourceIndex);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first match, or null if nothing matches.
        /// </summary>
        private static int? FindIndex<T, S>(IEnumerable<T> sequence, S item, Func<T, S, bool> comparer)
        {
            foreach ((var entry, var index) in sequence.WithIndex())
            {
                if (comparer(entry, item))
                {
                    return index;
                }
            }
            return null;
        }

        private static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> source)
               => source.Select((item, index) => (item, index));
    }
}
