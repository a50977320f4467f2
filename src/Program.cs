/*
 * Enables visual styles, then gets an image from a new Captcha and disposes any result.
 */
using System;
using System.Windows.Forms;

namespace CaptchaSender_
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            new Captcha().Get_Image()?.Dispose();
        }
    }
}
