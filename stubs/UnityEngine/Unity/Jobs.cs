// Stand-in for Unity's job system and Burst: scheduling a job runs its Execute at once, after the job it depends on, and Complete returns.
using System;

namespace Unity.Jobs
{
    public interface IJob
    {
        void Execute();
    }

    public interface IJobParallelFor
    {
        void Execute(int index);
    }

    public struct JobHandle
    {
        public void Complete() { }

        public static JobHandle CombineDependencies(Unity.Collections.NativeArray<JobHandle> jobs) => default;
    }

    public static class IJobExtensions
    {
        public static JobHandle Schedule<T>(this T jobData, JobHandle dependsOn = default) where T : struct, IJob
        {
            dependsOn.Complete();
            jobData.Execute();
            return default;
        }
    }

    public static class IJobParallelForExtensions
    {
        public static JobHandle Schedule<T>(this T jobData, int arrayLength, int innerloopBatchCount, JobHandle dependsOn = default)
            where T : struct, IJobParallelFor
        {
            dependsOn.Complete();
            for (var i = 0; i < arrayLength; i++) jobData.Execute(i);
            return default;
        }
    }
}

namespace Unity.Burst
{
    public enum FloatPrecision
    {
        Standard = 0,
        High = 1,
        Medium = 2,
        Low = 3,
    }

    /// <summary>Marks code for the Burst compiler; here the job runs as plain C#.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Assembly)]
    public sealed class BurstCompileAttribute : Attribute
    {
        public BurstCompileAttribute() { }

        public FloatPrecision FloatPrecision { get; set; }
        public bool CompileSynchronously { get; set; }
    }

    /// <summary>Tells Burst that a field or parameter does not alias another; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Struct | AttributeTargets.Method)]
    public sealed class NoAliasAttribute : Attribute { }
}
