// Stands in for the host program's run step of a method.
using AxelSemrau.Chronos.Plugin;

namespace AxelSemrau.Chronos.Method
{
    public static class TaskRunner
    {
        public static void Run(ITask task, bool demo)
        {
            IDemoAwareTask demoTask = task as IDemoAwareTask;
            if (demo && demoTask != null)
                demoTask.DemoExecute();
            else
                task.Execute();
        }
    }
}
