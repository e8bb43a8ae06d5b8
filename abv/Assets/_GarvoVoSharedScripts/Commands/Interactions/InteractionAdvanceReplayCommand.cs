using Assets.Scripts.Commands;
using Promises;

namespace _GarvoVoSharedScripts.Commands.Interactions
{
    public class InteractionAdvanceReplayCommand : ICommand
    {
        public Promise<object> Execute()
        {
            var def = new Deferred();
            ReplayManager._.TurnStepIndex++;
            def.Resolve();
            return def.Promise();
        }
    }
}
