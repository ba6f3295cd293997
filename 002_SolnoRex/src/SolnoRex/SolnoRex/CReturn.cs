/*
 * Result codes, with SUCCESS as 1 and NOTHING as the default int 0.
 */
namespace Define
{
	public class CReturn
	{
		public const int NOTHING = 0;
		public const int SUCCESS = 1;
	}
}
