/*
 * Describes an alignment algorithm's identity and run conditions, including whether a time and
 * temperature stamp calls for alignment.
 */
namespace Agilent.Physics
{
	public interface IPhysicsAlignmentAlgorithm
	{
		string AlignmentGroup();
		string AlignmentName();
		bool IsAlignAllNow(); 
		bool IsPowerUpAlign();
		bool IsScheduledAlignment();
		bool    AlignmentRequired( ITimeTemperatureStamp stamp );
		string CoupledAlignments();
		
	}
}
