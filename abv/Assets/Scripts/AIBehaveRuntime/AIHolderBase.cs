namespace Assets.Scripts.AIBehaveRuntime
{
    public interface IAIObject<TAI>
    {
    }

    public class AIHolderBase<TAIObject, TAI> : zfMonoBehaviourSingleton<AIHolderBase<TAIObject, TAI>>
    {
        public bool AlwaysAI;
        public int[] SelectedAIIndex = new int[2];
    }
}
