// Stand-in for the maker's control set: plain subclasses of the Windows Forms controls.
using System.Windows.Forms;

namespace IxberixSoftware.Controls
{
    public class MyPanel : Panel
    {
    }

    public class MyButton : Button
    {
    }

    public class MyLabel : Label
    {
    }

    public class MyLinkLabel : LinkLabel
    {
    }

    public class MyGroupBox : GroupBox
    {
    }

    public class MyTextBox : TextBox
    {
    }
}
