/*
 * Declares what a physics algorithm offers its clients: scheduling one parameter set or a list of
 * them, running the pre, main and post execution steps, aborting, previewing settings, reading
 * results in chunks, and attaching completion handlers alongside a Guid.
 */
using System;
using System.Collections;

namespace Agilent.Physics
{

    public interface IPhysicsAlgorithm
    {
        #region public methods

        // remoting methods
        void Schedule(IPhysicsParameters parameters, bool ASAP);
        /// <summary>
        /// Takes an untyped ArrayList, so the compiler does not check its element types.
        /// </summary>
        void Schedule(ArrayList parameters, bool ASAP);
        void Execute(IPhysicsParameters parameters);
        bool PreExecute(IPhysicsParameters parameters);
        void PostExecute(IPhysicsParameters parameters);
        /// <summary>
        /// Matches MarshalByRefObject.InitializeLifetimeService, which controls the lease of a
        /// remoted object, so callers can reach it through the interface.
        /// </summary>
        object InitializeLifetimeService();
        void ClearErrors();

        bool SyncWithHWRequired { get ;set ; }

        void FireComplete();

        EventArgs PreviewSettings(IPhysicsParameters parameters);
        void Abort(IPhysicsParameters parameters);
        void AddBaseCompleteHandler(BaseCompleteEventHandler handler, Guid guid);
        void RemoveBaseCompleteHandler(BaseCompleteEventHandler handler, Guid guid);
        void Disconnect();
        double[] GetNextChunk(int startIndex, int pointsToRead);

        int ChunkSize { get; }
        IVersion ServerVersion { get; }
        bool TypeInterfaceSupported(string strType, string strInterfaceType);
        void ChangeParameters(IPhysicsParameters parameters);

		#endregion
    }
}
