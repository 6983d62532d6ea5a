namespace DesktopLock
{
    public class cappInfo
    {
    }
}
