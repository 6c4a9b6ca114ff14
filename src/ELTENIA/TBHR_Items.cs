/*
 * Outcome codes of a live-item read; Normal is value 0, the enum default.
 */
namespace ELTENIA
{
    /// <summary>
    /// 读取直播宝贝的结果
    /// </summary>
    public enum TBHR_Items
    {
        Normal,
        JsonLiveListDataNull,
        m_h5_tk_null,
        Often,
        FormatChange,
        SellerGoodsNull,
        GoodsDataNull,
        ListGoodsListNull
    }
}
