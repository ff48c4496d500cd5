namespace RBD.Common.Algorithms.Knapsack
{
    /// <summary>
    /// Объект с объёмом: и рюкзак (аудитория), и то, что в него кладётся (место, группа мест).
    /// </summary>
    public interface IVolumeObj
    {
        int Capacity { get; }
    }
}
