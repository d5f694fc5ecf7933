/*
 * Four-part version number: major, minor, build and revision.
 */
namespace Agilent.Physics
{
	public interface IVersion
	{
		int Major{get;}
		int Minor{get;}
		int Build{get;}
		int Revision{get;}
	}
}
