// Stand-in for the maker's own control set, which no registry serves:
// each control is a plain subclass of the Windows Forms control of that name.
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
