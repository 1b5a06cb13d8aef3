/*
 * Lists shape kinds; none comes first, so it is the zero default.
 */
namespace AttractionAL
{
	public enum shapes{
		none,
		Square,
		Diamond,
		Triangle,
		Octagon,
		Circle
	}		
}
