/*
 * Captures a screenshot as a bitmap according to the saved capture mode: either a user-chosen
 * rectangle or the whole primary screen. When the configured image kind is "png", the image is
 * also written to the first unused numbered file in the configured folder, and that path is
 * persisted in settings as ImageFullPath.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace CaptchaSender_
{
    class Captcha
    {
       public Bitmap Get_Image()
		{
            string savefilename = "Captcha";
			string folder = Properties.Settings.Default.ImageSaveSpace;
            string imgExtension = Properties.Settings.Default.SaveImegeKind;

            if (Properties.Settings.Default.CaptureMode == "Square")
			{
                Rectangle rect;
				// The dialog reopens until both sides exceed 10 pixels, so a 10x50 selection is
				// rejected.
				while (true)
				{
					using (xyAcquisition frm = new xyAcquisition())
					{
						frm.ShowDialog();
						rect = frm.Makerect();
					}
					if (rect.Width > 10 && rect.Height > 10)
					{
						break;
					}
				}
				Bitmap bmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.CopyFromScreen(rect.X, rect.Y, 0, 0, rect.Size, CopyPixelOperation.SourceCopy);
				}
				if (imgExtension == "png")
				{
					// i is incremented before the check, so the candidates run from Captcha1.png
					// through Captcha100.png; if all of them exist, nothing is saved and
					// ImageFullPath keeps its previous value.
					int i = 0;
					while (i < 100)
					{
						i++;
                        if (!File.Exists(folder + "\\" + savefilename + i.ToString() + ".png"))
                        {
                            Properties.Settings.Default.ImageFullPath = folder + "\\" + savefilename + i.ToString() + ".png";
                            Properties.Settings.Default.Save();
                            bmp.Save(Properties.Settings.Default.ImageFullPath, ImageFormat.Png);
							break;
						}
					}
				}
				return bmp;
			}
			else if (Properties.Settings.Default.CaptureMode == "All")
			{

				// The bitmap is sized from the primary screen and copied from the screen origin
				// (0,0).
				Bitmap bmp = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.CopyFromScreen(new Point(0, 0), new Point(0, 0), bmp.Size);
				}

				if (imgExtension == "png")
				{
					int i = 0;
					while (i < 100)
					{
						i++;
                        if (!File.Exists(folder + "\\" + savefilename + i.ToString() + ".png"))
                        {
                            Properties.Settings.Default.ImageFullPath = folder + "\\" + savefilename + i.ToString() + ".png";
                            Properties.Settings.Default.Save();
                            bmp.Save(Properties.Settings.Default.ImageFullPath, ImageFormat.Png);
							break;
						}
					}
				}
				return bmp;
			}
			// Any other CaptureMode value captures nothing.
			return null;
		}
    }
}
