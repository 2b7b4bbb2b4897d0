/*
 * Lists the two sort directions a caller can pick, ASC or DESC.
 */
namespace DorlaTia
{
	public enum SortType {ASC, DESC};
}
