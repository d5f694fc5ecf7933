/*
 * Declares a two-argument completion delegate and an interface that exposes one Complete event of
 * that type.
 */
namespace Agilent.Physics.AlignmentsList
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IAlignmentsListEvents
    {
        #region public events
        event Agilent.Physics.AlignmentsList.CompleteHandler Complete;
        #endregion
    }
}
