namespace Agilent.SAPhysics.SweptBuckets.Event
{
    /// <summary>
    /// The three trace buffers of a sweep; each value is the trace index that DataTrace carries.
    /// </summary>
    public enum DataBuffers
    {
        Data1,
        Data2,
        Data3
    }
}
