using System.Windows.Forms;

namespace AppClient
{
    /// <summary>
    /// 对话框的基类
    /// </summary>
    public class BaseForm : Form
    {
    }
}
