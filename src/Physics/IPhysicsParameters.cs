/*
 * Cloneable parameter set identified by a Guid, carrying an abort flag, its algorithm, the client
 * version and an index and count for progress.
 */
using System;
namespace Agilent.Physics
{

    public interface IPhysicsParameters : ICloneable
    {
        #region properties
        Guid Guid { get; set; }
        bool AbortRequested { get; set; }
        IPhysicsAlgorithm Algorithm { get; set; }
        IVersion ClientVersion { get; }
        int CurrentIndex { get; set; }
        int TotalCount { get; set; }
        #endregion
    }
}
