// Stand-in for the automation host's plug-in SDK: only the members the plug-in calls, plus Execute, which the host calls to run a step.
using System;

namespace AutoMate.Plugins
{
    public class PluginAttribute : Attribute
    {
        public Type DefinedBy { get; set; }
    }
}

namespace AutoMate.Plugins.Runtime
{
    public class AmRuntime { }

    public class ActivityRuntimeAttribute : Attribute
    {
        public Type Executes { get; set; }
    }

    public class ExecuteArgs
    {
        public object Binder { get; set; }
    }

    public class AutoMateException : Exception
    {
        public AutoMateException(string message) : base(message) { }
    }

    public class AmAbortException : AutoMateException
    {
        public AmAbortException() : base("The task was aborted.") { }
    }

    public class ActivityException : AutoMateException
    {
        public Enum Code { get; }

        public ActivityException(Enum code, string format, params object[] args) : base(string.Format(format, args))
        {
            Code = code;
        }
    }

    public abstract class ActivityRuntime
    {
        public int Progress { get; set; }
        public bool IsTaskAborting { get; set; }

        public void Execute(ExecuteArgs args) => ExecuteStep(args);

        protected abstract void ExecuteStep(ExecuteArgs args);

        protected void Log(string format, params object[] args) => Console.WriteLine(format, args);

        protected void Muffle(Action action) => action();

        public void PumpMessages() { }
    }
}
