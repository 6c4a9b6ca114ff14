/*
 * Declares an account-type enum, the IGuid contract that gives a table row a string key, and
 * several empty form and data types that the rest of the program refers to by type.
 */
using System.Windows.Forms;

namespace BELSAVEL
{
    public enum UserType
    {
        QQGo,
        prod
    }

    /// <summary>
    /// 表格中可按 guid 删除的行
    /// </summary>
    public interface IGuid
    {
        /// <summary>
        /// GoodsList2200 answers with its itemId.
        /// </summary>
        string GetGuid();
    }

    //以下窗体和类只被引用, 文件中没有更多内容
    public class AllPushItemsForm : Form
    {
    }

    public class ApplyPlanForm : Form
    {
    }

    public class PushNoticeForm : Form
    {
    }

    public class CheckItemList : Form
    {
    }

    public class BlackListNew : Form
    {
    }

    public class QRcode
    {
    }

    public class PlanAndItem
    {
    }
}

namespace BELSAVEL.CheckItems
{
    public class CheckItem_ItemAndPlan
    {
    }
}
