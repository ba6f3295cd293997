/*
 * Plain holder of a key's function and PLU numbers, each in Normal and Shift variants.
 */
namespace Define
{
	public class CKeyData
	{
		public int nFunctionNormal;
		public int nFunctionShift;
		public int nPluNoNormal;
		public int nPluNoShift;
	}
}
