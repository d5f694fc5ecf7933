/*
 * Server that creates algorithms by type name, optionally on a numbered queue, reports its
 * version, and pauses, continues or steps execution.
 */
using System;
using System.Threading;

namespace Agilent.Physics
{
	
	public interface IPhysicsServer 
	{
		IPhysicsAlgorithm InitializeAlgorithm(string algorithmType);
		IPhysicsAlgorithm InitializeAlgorithm(string algorithmType, int queue);
		IPhysicsAlgorithm InitializeAlignmentAlgorithm(string algorithmType);
		IVersion Version{ get; }
		void Pause();
		void Continue();
		void Step();

		ThreadPriority ThreadPriority { get; set; }
	}
}
