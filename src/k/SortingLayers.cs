/*
 * Sorting-layer identifiers as integer constants, copied into callers when compiled.
 */
namespace k
{
	public static class SortingLayers
	{
		public const int DEFAULT = 0;
		public const int LAYER1 = 673298799;
	}
}
