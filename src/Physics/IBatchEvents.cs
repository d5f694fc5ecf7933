/*
 * Nested Batch namespace holding a completion delegate with untyped outputs and an interface that
 * exposes it as Complete.
 */
namespace Agilent.Physics
{
	namespace Batch
	{
        public delegate void CompleteEventHandler(object sender, object outputs);

		public interface IBatchEvents
		{
            #region public events
            event Agilent.Physics.Batch.CompleteEventHandler Complete;
            #endregion
        }
	}
}
