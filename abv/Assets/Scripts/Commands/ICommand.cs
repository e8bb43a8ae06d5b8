using Promises;

namespace Assets.Scripts.Commands
{
    public interface ICommand
    {
        Promise<object> Execute();
    }
}
