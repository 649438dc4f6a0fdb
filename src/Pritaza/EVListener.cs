namespace Pritaza
{
    /// <summary>
    /// Hears from BaseEV when a masked value no longer matches the last value it knew.
    /// </summary>
    public interface EVListener
    {
        void OnEVEvent();
    }
}
