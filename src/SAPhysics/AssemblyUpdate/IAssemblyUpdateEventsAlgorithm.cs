/*
 * Assembly-update completion handlers are added and removed through this pair, each with a Guid;
 * results arrive as an untyped object.
 */
using System;
namespace Agilent.SAPhysics.AssemblyUpdate
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IAssemblyUpdateEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.AssemblyUpdate.CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.AssemblyUpdate.CompleteHandler d, Guid guid);
        #endregion
    }
}
