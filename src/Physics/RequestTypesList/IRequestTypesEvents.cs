/*
 * Completion delegate and Complete event interface for request-type lists, the same shape as the
 * alignments-list pair.
 */
namespace Agilent.Physics.RequestTypesList
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IRequestTypesEvents
    {
        #region public events
        event Agilent.Physics.RequestTypesList.CompleteHandler Complete;
        #endregion
    }
}
