// Stand-in for the automation host: loads the plug-in and runs a task file, a step a line: "Activity; Name=Value; ...".
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;
using AutoMate.Plugins.Runtime;

namespace Host
{
    public static class Program
    {
        public static ActivityRuntime Running { get; private set; }

        public static int Main(string[] args)
        {
            var plugin = Assembly.LoadFrom(args[0]);
            Activator.CreateInstance(plugin.GetTypes().First(t => t.IsDefined(typeof(PluginAttribute))));
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Running.IsTaskAborting = true; };
            foreach (var step in File.ReadAllLines(args[1]).Where(l => l.Trim() != ""))
            {
                Console.WriteLine("> " + step);
                try
                {
                    Run(plugin, step);
                }
                catch (Exception ex)
                {
                    var code = ex is ActivityException activity ? activity.Code.ToString() : ex.GetType().Name;
                    Console.WriteLine("Step failed: {0}\n{1}: {2}", step, code, ex.Message);
                    return 1;
                }
            }
            return 0;
        }

        public static void Run(Assembly plugin, string step)
        {
            var parts = step.Split(';').Select(p => p.Trim()).ToArray();
            var binder = Activator.CreateInstance(plugin.GetTypes().First(t => t.Name == parts[0] + "Binder"));
            foreach (var pair in parts.Skip(1).Select(p => p.Split(new[] { '=' }, 2)))
            {
                var property = binder.GetType().GetProperty(pair[0]);
                var type = property.PropertyType;
                property.SetValue(binder, type.IsEnum ? Enum.Parse(type, pair[1]) : Convert.ChangeType(pair[1], type));
            }
            Running = (ActivityRuntime)Activator.CreateInstance(plugin.GetTypes().First(t =>
                t.GetCustomAttribute<ActivityRuntimeAttribute>()?.Executes.Name == parts[0] + "Activity"));
            Running.Execute(new ExecuteArgs { Binder = binder });
        }
    }
}
