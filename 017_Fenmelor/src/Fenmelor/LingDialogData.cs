/*
 * Two plain holders with identical public fields (Number, m_LngMax, m_Text) and no behavior.
 */
namespace Fenmelor
{
	public class LingTxM
	{
		public int Number;
		public int m_LngMax;
		public string m_Text;
	}

	public class LingTx1M
	{
		public int Number;
		public int m_LngMax;
		public string m_Text;
	}
}
