// Stands in for the host program: loads a plug-in DLL, creates one of its tasks, sets its
// properties, validates and runs it, then prints its properties and its task action.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using AxelSemrau.Chronos.Method;
using AxelSemrau.Chronos.Plugin;
using AxelSemrau.Chronos.Validation;

namespace AxelSemrau.Chronos
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            bool demo = args.Length > 0 && args[0] == "--demo";
            int first = demo ? 1 : 0;
            if (args.Length < first + 2)
            {
                Console.WriteLine("Usage: PluginHost.exe [--demo] <path of plug-in DLL> <task class name> [Property=Value ...]");
                return 1;
            }

            Assembly plugin = Assembly.LoadFrom(args[first]);
            Type type = plugin.GetExportedTypes().FirstOrDefault(t => t.Name == args[first + 1] && typeof(ITask).IsAssignableFrom(t));
            if (type == null)
            {
                Console.WriteLine(string.Format("No task class {0} in {1}", args[first + 1], args[first]));
                return 1;
            }

            ITask task = (ITask)Activator.CreateInstance(type);
            try
            {
                for (int i = first + 2; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(new[] { '=' }, 2);
                    PropertyInfo property = type.GetProperty(pair[0]);
                    property.SetValue(task, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(pair[1]));
                }
                TaskValidator.Validate(task);
                TaskRunner.Run(task, demo);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return 1;
            }

            foreach (PropertyInfo property in type.GetProperties().Where(p => p.CanRead))
            {
                try
                {
                    Console.WriteLine("{0} = {1}", property.Name, property.GetValue(task));
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine("{0} = error: {1}", property.Name, e.InnerException.Message);
                }
            }
            Console.WriteLine(task.GetTaskAction());
            return 0;
        }
    }
}
