using System.Drawing;

namespace DorteRen.My.Resources
{
    // Blank placeholder images in place of the logos, which are not part of this source.
    internal static class Resources
    {
        internal static Bitmap garsatro_logo
        {
            get { return new Bitmap(292, 84); }
        }

        internal static Bitmap EGMLOGO
        {
            get { return new Bitmap(154, 149); }
        }
    }
}
