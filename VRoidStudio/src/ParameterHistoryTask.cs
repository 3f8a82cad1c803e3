/*
 * A history task for one float parameter. Issue builds it, registers it with the history manager
 * and runs it at once; Execute writes the new value through the given setter and Revert writes the
 * old one. While the task is still Issued, TrySetNewValue swaps in a new value and executes again,
 * so repeated changes reuse this task.
 */
using VRoidStudio.Application.History;

namespace VRoidStudio
{
    internal class ParameterHistoryTask : Task
    {
        readonly float oldValue;
        float newValue;
        readonly System.Action<float> set;
        /// <summary>
        /// Lets a caller forbid reverting; CanRevert is true only when this flag and the base task
        /// both allow it.
        /// </summary>
        readonly bool givenCanRevert;

        public override string Name { get; }

        public override bool CanRevert
        {
            get { return givenCanRevert && base.CanRevert; }
        }

        /// <summary>
        /// Private, so every instance comes from Issue and is registered there.
        /// </summary>
        ParameterHistoryTask(System.Action<float> set, string name, float oldValue, float newValue, bool givenCanRevert)
        {
            this.set = set;
            Name = name;
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.givenCanRevert = givenCanRevert;
        }

        protected override void Execute()
        {
            base.Execute();
            set(newValue);
        }

        protected override void Revert()
        {
            base.Revert();
            set(oldValue);
        }

        public bool TrySetNewValue(float value)
        {
            // Outside the Issued state nothing changes and false is returned; oldValue is never
            // replaced, so Revert still restores the value from before Issue.
            if (State == VRoidStudio.Application.History.TaskState.Issued)
            {
                newValue = value;
                Execute();
                return true;
            }
            return false;
        }

        public static ParameterHistoryTask Issue(System.Action<float> set, string name, float oldValue, float newValue
            , bool givenCanRevert = true)
        {
            var instance = new ParameterHistoryTask(set, name, oldValue, newValue, givenCanRevert);
            instance.AddToHistoryManager();
            instance.Execute();
            return instance;
        }
    }
}
