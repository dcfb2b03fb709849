// Stand-in for the maker's styled tab control (NETCommon), which can't be had: a plain TabControl.
using System.Windows.Forms;

namespace NETCommon.UI.Controls
{
    public class CustomTabControl : TabControl
    {
    }
}
