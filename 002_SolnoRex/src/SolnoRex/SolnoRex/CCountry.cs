/*
 * Country codes; Util.GetEncodeFromVersion maps only KOREA, to code page 949.
 */
namespace Define
{
	public class CCountry
	{
		public const int DF_SCALE_COUNTRY_KOREA	= 1;
		public const int DF_SCALE_COUNTRY_USA	= 2;
		public const int DF_SCALE_COUNTRY_EUR	= 3;
		public const int DF_SCALE_COUNTRY_RUSSIA= 5;
	}
}
