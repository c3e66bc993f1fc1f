// Stands in for the host program's validation step of a method.
using AxelSemrau.Chronos.Plugin;

namespace AxelSemrau.Chronos.Validation
{
    public static class TaskValidator
    {
        public static void Validate(ITask task)
        {
            task.PreValidate();
            task.PostValidate();
        }
    }
}
