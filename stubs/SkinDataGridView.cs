// 替身: 代替 CCWin 皮肤库的 SkinDataGridView(注册源中没有), 即普通的 DataGridView。
namespace CCWin.SkinControl
{
    public class SkinDataGridView : System.Windows.Forms.DataGridView
    {
    }
}
