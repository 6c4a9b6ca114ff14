/*
 * Holds the signed-in account's name, uid, live-list page size and last pushed shop name.
 */
namespace ELTENIA
{
    /// <summary>
    /// 当前登录的帐号
    /// </summary>
    public class SoftUser
    {
        public string LiveUserName { get; set; }

        public string LiveUserUid { get; set; }

        public int LiveListPageSize { get; set; }

        //最后推送关注的店铺名
        public string DPname { get; set; }
    }
}
