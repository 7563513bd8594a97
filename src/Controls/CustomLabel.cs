using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// ダイアログで使うラベル
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
