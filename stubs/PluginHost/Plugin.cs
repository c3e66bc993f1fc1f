// Stands in for the host program's plug-in API: the interfaces that its task classes implement.
namespace AxelSemrau.Chronos.Plugin
{
    public interface ITask
    {
        void Execute();
        string GetTaskAction();
        void PreValidate();
        void PostValidate();
    }

    public interface IDemoAwareTask
    {
        void DemoExecute();
    }
}
