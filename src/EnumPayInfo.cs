
public class EnumPayInfo
{
	/// <summary>
	/// 支付类型
	/// </summary>
	public enum PayType
	{
		/// <summary>
		/// First value, so default(PayType) is None.
		/// </summary>
		None,
		Jump_level,//1.99过关
		Buy18Intent,//6元  18点
		Buy60Intent,//10元  60点
		Buy150Intent,//20元  150点
		Cantinue_reborn,//低价原地复活
		Five_yuan,//5元
		Ten_yuan,//10元
		Twenty_yuan,//20元
	}
}
