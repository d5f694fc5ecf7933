/*
 * Wait-for-trigger delegate type, used by the IQPairs and SweptBuckets event interfaces.
 */
namespace Agilent.Physics
{
    public delegate void WaitForTriggerEventHandler(object sender, object e);
}
