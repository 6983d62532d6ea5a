using System.Drawing;
using System.Windows.Forms;

namespace ValtaFen
{
    public class CVirtualDesktop : System.Windows.Forms.Panel
    {
        public CVirtualDesktop()
        {
            Rectangle screen = SystemInformation.VirtualScreen;
            Bitmap picture = new Bitmap(screen.Width, screen.Height);

            using (Graphics graphics = Graphics.FromImage(picture))
                graphics.CopyFromScreen(screen.Location, Point.Empty, screen.Size);

            BackgroundImage = picture;
            BackgroundImageLayout = ImageLayout.Stretch;
            Dock = DockStyle.Fill;
        }
    }
}
