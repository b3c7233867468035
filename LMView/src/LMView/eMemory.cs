namespace LMView.Resource
{
    /// <summary>
    /// Memory size codes; the numbers are those of JobCardConstants.enumTransitMemory for the same
    /// size.
    /// </summary>
    public enum eMemory
    {
        MemoryFor4000 = 0,
        MemoryFor8000 = 1,
        MemoryFor16000 = 2,
        MemoryFor32000 = 3
    }
}
