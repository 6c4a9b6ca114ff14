#region using
using System;
 
#endregion

namespace BELSAVEL
{
    /// <summary>
    /// Item data shown to the user; all values are kept as strings, so price is not parsed.
    /// </summary>
    public class ShowItemsArray
    {
        #region properties

        /// <summary>
        ///宝贝的标题
        /// </summary>
        public String title { get; set; }

        /// <summary>
        /// 宝贝的价格
        /// </summary>
        public String price { get; set; }

        /// <summary>
        /// 宝贝的链接
        /// </summary>
        public String link { get; set; }

        /// <summary>
        /// 拿到返回的数据
        /// </summary>
        public Boolean IsShow { get; set; }
        #endregion
    }
}
