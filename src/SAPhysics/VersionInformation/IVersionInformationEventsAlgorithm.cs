/*
 * Version-information completion handlers are added and removed with a Guid; the delegate passes
 * its result as a plain object.
 */
using System;
namespace Agilent.SAPhysics.VersionInformation
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IVersionInformationEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.VersionInformation.CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.VersionInformation.CompleteHandler d, Guid guid);
        #endregion
    }
}
