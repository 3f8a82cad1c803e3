/*
 * Runs an action against an ICommitOrRecover, committing on success and recovering on any
 * exception, including one thrown by Commit.
 */
using System;

namespace CyveZo.Common
{
	public static class CommitOrRecoverUtil
	{
		public static void With<T>(T commitOrRecover, Action<T> action) where T : ICommitOrRecover {
			try {
				action(commitOrRecover);
				commitOrRecover.Commit();
			}
			catch (Exception e) {
				try {
					commitOrRecover.Recover();
				}
				catch (Exception re) {
					// If recovery fails, both exceptions are wrapped together. Otherwise the bare
					// throw rethrows the original with its stack trace.
					throw new AggregateException("Failed to recover", e, re);
				}

				throw;
			}
		}

		public static R With<T, R>(T commitOrRecover, Func<T, R> func) where T : ICommitOrRecover {
			R r;
			try {
				r = func(commitOrRecover);
				commitOrRecover.Commit();
			}
			catch (Exception e) {
				try {
					commitOrRecover.Recover();
				}
				catch (Exception re) {
					throw new AggregateException("Failed to recover", e, re);
				}

				throw;
			}

			return r;
		}
	}
}
