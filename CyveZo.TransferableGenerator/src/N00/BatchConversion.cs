/*
 * Drives one batch pass over three definition tables, always in the same order: literal part
 * definitions, then directory part definitions, then file set definitions. Count sums each row's
 * work estimate, Run iterates every row against the context, and Scaffold prepares the root folder
 * and the directory and file rows. A row that throws does not stop the pass. Count drops it
 * silently, while Run and Scaffold log it unless it is a cancellation, then go on to the next row.
 */
using System;
using System.IO;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Batch;

namespace CyveZo.TransferableGenerator.N00
{
  public static class BatchConversion
  {
    /// <summary>
    /// Adds up each row's own count, and a row whose Count throws adds nothing to the total. With
    /// empty tables the result is 0.
    /// </summary>
    public static int Count (BatchContext batchContext)
    {
      var count = 0;

      foreach (var row in PartActions.AllLiteralDefs) {
        try {
          count += row.Count (batchContext);
        } catch {
        }
      }

      foreach (var row in PartActions.AllDirectoryDefs) {
        try {
          count += row.Count (batchContext);
        } catch {
        }
      }

      foreach (var row in SetActions.AllFileDefs) {
        try {
          count += row.Count (batchContext);
        } catch {
        }
      }

      return count;
    }

    public static void Run (Context context, BatchContext batchContext)
    {
      foreach (var row in PartActions.AllLiteralDefs) {
        try {
          // An OperationCanceledException from a row is caught here without logging, so whether
          // the pass stops is decided only by the token check after the row.
          row.Iterate (context, batchContext);
        } catch (Exception ex) {
          if (!(ex is OperationCanceledException)) {
            MainThread.LogException (ex);
          }
        }

        // Cancellation is only observed between rows, so a row that has started runs to its end.
        // With no batch context or no token, the loop never stops early.
        batchContext?.cancellationToken?.ThrowIfCancellationRequested ();
      }

      foreach (var row in PartActions.AllDirectoryDefs) {
        try {
          row.Iterate (context, batchContext);
        } catch (Exception ex) {
          if (!(ex is OperationCanceledException)) {
            MainThread.LogException (ex);
          }
        }

        batchContext?.cancellationToken?.ThrowIfCancellationRequested ();
      }

      foreach (var row in SetActions.AllFileDefs) {
        try {
          row.Iterate (context, batchContext);
        } catch (Exception ex) {
          if (!(ex is OperationCanceledException)) {
            MainThread.LogException (ex);
          }
        }

        batchContext?.cancellationToken?.ThrowIfCancellationRequested ();
      }
    }

    public static void Scaffold (BatchContext batchContext)
    {
      // OpenOrCreate makes an empty key table file in the root if it is missing and keeps an
      // existing file's content. The stream is disposed at once.
      File.Open (PortablePath.Combine (
        batchContext.rootPath,
        "vroid_reproduction_key_table.json"), FileMode.OpenOrCreate)
        .Dispose ();

      // Literal definitions get no Scaffold call; only directory and file rows do.
      foreach (var row in PartActions.AllDirectoryDefs) {
        try {
          row.directoryDef.Scaffold (batchContext);
        } catch (Exception ex) {
          if (!(ex is OperationCanceledException)) {
            MainThread.LogException (ex);
          }
        }

        batchContext?.cancellationToken?.ThrowIfCancellationRequested ();
      }

      foreach (var row in SetActions.AllFileDefs) {
        try {
          row.fileDef.Scaffold (batchContext);
        } catch (Exception ex) {
          if (!(ex is OperationCanceledException)) {
            MainThread.LogException (ex);
          }
        }

        batchContext?.cancellationToken?.ThrowIfCancellationRequested ();
      }
    }
  }
}
