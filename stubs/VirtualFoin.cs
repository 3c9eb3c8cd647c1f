// Plain stand-in for the virtual FOIN disk (Commun.VirtualFoin), a Windows virtual drive that
// cannot be had here: it only keeps whether the disk counts as mounted.
namespace Quatevia.Pmsi.Lamda.Commun
{
    public class VirtualFoin
    {
        private static bool monte;

        public static bool TestMountDiskFoin()
        {
            return monte;
        }

        public static void MountDiskFoin()
        {
            monte = true;
        }

        public static void UnMountDiskFoin()
        {
            monte = false;
        }
    }
}
