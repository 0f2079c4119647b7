/*
 * Makes button images from embedded resources; every call returns a new Bitmap that the caller
 * owns and must dispose, except SpeakerStop, which returns null.
 */
using System.Drawing;

using EV700Manager.Properties;

namespace EV700Manager.Common
{
    class ImageButton
    {
        public static Bitmap Speaker() {
            Bitmap bmp = new Bitmap(Resources.icon_39);

            return bmp;
        }

        public static Bitmap SpeakerBig()
        {
            Bitmap bmp = new Bitmap(Resources.icon_39_big);

            return bmp;
        }


        public static Bitmap SpeakerStop()
        {
            Bitmap bmp = null;

            return bmp;
        }


        public static Bitmap BitmapPlay()
        {
            Bitmap bmp01 = new Bitmap(Resources.g5328);
            Bitmap bmp02 = new Bitmap(Resources.Audition);

            // Copying the background into its own bitmap lets both source bitmaps be disposed
            // before returning; the icon is scaled into a 10 by 10 square at (6, 5), where
            // BitmapStop uses (5, 5).
            Bitmap workBmp = new Bitmap(bmp01);

            Graphics g = Graphics.FromImage(workBmp);

            g.DrawImage(bmp02, 6, 5, 10, 10);

            g.Dispose();
            bmp01.Dispose();
            bmp02.Dispose();

            return workBmp;

        }

        public static Bitmap BitmapStop()
        {
            Bitmap bmp01 = new Bitmap(Resources.g5328);
            Bitmap bmp02 = new Bitmap(Resources.stop);

            Bitmap workBmp = new Bitmap(bmp01);

            Graphics g = Graphics.FromImage(workBmp);

            g.DrawImage(bmp02, 5, 5, 10, 10);

            g.Dispose();
            bmp01.Dispose();
            bmp02.Dispose();

            return workBmp;

        }

    }
}
