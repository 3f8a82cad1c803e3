/*
 * Treats each parsed row of a tab-separated file as one input item. The row's columns become a
 * TableRowInputData, one column supplies the base name, and the row reaches the action delegate
 * only if the filter matches its relative name. Iterate reports success or failure for each row.
 * CountOne repeats the same name extraction and filtering to count the rows that pass.
 */
using System;
using CyveZo.Common;
using CyveZo.TransferableGenerator.InputDatas;

namespace CyveZo.TransferableGenerator.Batch.FileDefinitions
{
    /// <summary>
    /// TSVファイル内の1行1行を入力とします
    /// </summary>
    public sealed class TSVFileDef : FileDefBase
    {
        /// <summary>
        /// Zero-based column index. A row too short for it fails the lookup and is reported as
        /// unreadable.
        /// </summary>
        private readonly int baseNameColumnIndex;

        private readonly bool skipFirstLine;

        private readonly bool verifyUniformColumns;

        private TSVFileDef(string fileRelativePath, string baseNameDirectoryRelativePath, int baseNameColumnIndex, bool skipFirstLine = true, bool verifyUniformColumns = true) : base(fileRelativePath, baseNameDirectoryRelativePath)
        {
            this.baseNameColumnIndex = baseNameColumnIndex;
            this.skipFirstLine = skipFirstLine;
            this.verifyUniformColumns = verifyUniformColumns;
        }

        /// <summary>
        /// The only factory. It keeps the constructor defaults, so parsing always runs with
        /// skipFirstLine and verifyUniformColumns set to true.
        /// </summary>
        public static IFileDef Create(string fileRelativePath, string baseNameDirectoryRelativePath, int baseNameColumnIndex)
        {
            return new TSVFileDef(fileRelativePath, baseNameDirectoryRelativePath, baseNameColumnIndex);
        }

        protected override void IterateOne(Context context, BatchContext batchContext, ActionDelegate actionDelegate, string filePath, string fileName, string baseNameDirectoryPath)
        {
            foreach (var columns in TSVUtil.Parse(System.IO.File.ReadAllText(filePath), skipFirstLine, verifyUniformColumns))
            {
                // The row data is disposed at the end of each loop pass, including passes that
                // leave early through continue.
                using var rowInputData = new TableRowInputData(columns);
                string currentBaseName; string currentName;

                try
                {
                    // The cell value is joined onto the prefixed directory to make the base name
                    // for the action, and onto the relative directory to make the name used for
                    // filtering and reports.
                    var baseName = columns[baseNameColumnIndex];
                    currentBaseName = PortablePath.Combine(baseNameDirectoryPath, baseName);
                    currentName = PortablePath.Combine(_baseNameDirectoryRelativePath, baseName);
                }
                catch (Exception e)
                {
                    batchContext.batchReportEmitter?.EmitFailureForOne("??? TSVから読み取れませんでした ???", e);
                    continue;
                }

                // Rows rejected by the filter produce no report at all.
                if (!batchContext.filter.Match(currentName))
                {
                    continue;
                }

                try
                {
                    // If the action throws, the error is logged and reported for this row only,
                    // and the loop moves on. Errors from reading or parsing the file itself escape
                    // to FileDefBase.Iterate.
                    actionDelegate(context, rowInputData, currentBaseName, batchContext.vendorBaseNamePrefix);
                    batchContext.batchReportEmitter?.EmitSuccessForOne(currentName);
                }
                catch (Exception e)
                {
                    MainThread.LogException(e);
                    batchContext.batchReportEmitter?.EmitFailureForOne(currentName, e);
                }
            }
        }

        /// <summary>
        /// If reading or parsing the file fails, the error is logged and the method returns 0
        /// instead of throwing.
        /// </summary>
        protected override int CountOne(BatchContext batchContext, string filePath, string FileName, string baseNameDirectoryPath)
        {
            try
            {
                var columnss = TSVUtil.Parse(System.IO.File.ReadAllText(filePath), skipFirstLine, verifyUniformColumns);
                var count = 0;
                foreach (var columns in columnss)
                {
                    string currentName;
                    try
                    {
                        var baseName = columns[baseNameColumnIndex];
                        currentName = PortablePath.Combine(_baseNameDirectoryRelativePath, baseName);
                    }
                    catch (Exception e)
                    {
                        // Counting also emits this failure report, so an unreadable row can be
                        // reported by both Count and Iterate.
                        batchContext.batchReportEmitter?.EmitFailureForOne("??? TSVから読み取れませんでした ???", e);
                        continue;
                    }

                    if (batchContext.filter.Match(currentName))
                    {
                        count++;
                    }
                }

                return count;
            }
            catch (Exception e)
            {
                MainThread.LogException(e);
                return 0;
            }
        }
    }
}
