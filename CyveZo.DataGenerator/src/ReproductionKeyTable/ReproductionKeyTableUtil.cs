using System;
using System.IO;
using CyveZo.Common;

namespace CyveZo.DataGenerator.ReproductionKeyTable
{
    public static class ReproductionKeyTableUtil
    {
        /// <summary>
        /// ReproductionKeyTable のパスを取得する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <returns></returns>
        private static string GetReproductionKeyTablePath(string sourceDirectory)
        {
            // The file name is fixed, so there is one table per source directory.
            return PortablePath.Combine(
                sourceDirectory,
                @"vroid_reproduction_key_table.json"
            );
        }

        /// <summary>
        /// sourceDirectory から ReproductionKeyTable を読み込む。
        ///
        /// 事前条件:
        /// なし
        /// 
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <returns></returns>
        private static ReproductionKeyTable LoadTable(string sourceDirectory)
        {
            // ReadAllText throws if the file is missing. The table file must already exist before
            // With is called.
            return ReproductionKeyTable.FromJson(
                File.ReadAllText(
                    GetReproductionKeyTablePath(sourceDirectory)
                )
            );
        }

        /// <summary>
        /// sourceDirectory へ ReproductionKeyTable を保存する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="reproductionKeyTable"></param>
        private static void SaveTable(string sourceDirectory, ReproductionKeyTable reproductionKeyTable)
        {
            // The file is written indented, and sorted by ToSerializable, to keep it readable and
            // diffable.
            File.WriteAllBytes(
                GetReproductionKeyTablePath(sourceDirectory),
                reproductionKeyTable.ToJsonUTF8Bytes(true)
            );
        }

        /// <summary>
        /// ReproductionKeyTable を読み込み、
        ///   action へ渡して呼び出し、
        ///   保存する。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="action"></param>
        public static void With(string sourceDirectory, Action<ReproductionKeyTable> action)
        {
            // Loading happens outside the try, so a read failure saves nothing and the existing
            // file stays as it was.
            var reproductionKeyTable = LoadTable(sourceDirectory);
            try
            {
                action(reproductionKeyTable);
            }
            finally
            {
                // Saving runs even when the action throws, so keys created before the failure are
                // kept and later runs reproduce the same IDs.
                SaveTable(sourceDirectory, reproductionKeyTable);
            }
        }

        /// <summary>
        /// ReproductionKeyTable を読み込み、
        ///   func へ渡して呼び出し、
        ///   保存して、
        ///   R を返す。
        ///
        /// 事前条件:
        /// なし
        ///
        /// 事後条件:
        /// なし
        ///
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="func"></param>
        public static R With<R>(string sourceDirectory, Func<ReproductionKeyTable, R> func)
        {
            var reproductionKeyTable = LoadTable(sourceDirectory);
            try
            {
                // The save in finally runs after func returns its value but before the caller
                // receives it. A save failure replaces the result with that exception.
                return func(reproductionKeyTable);
            }
            finally
            {
                SaveTable(sourceDirectory, reproductionKeyTable);
            }
        }
    }
}
