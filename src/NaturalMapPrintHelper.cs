/*
 * Prints an image file to a named printer as one page; exit code 0 means printed, 2 a wrong
 * argument count, and 1 a failure, whose details go to the file named by the third argument.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

internal static class NaturalMapPrintHelper
{
    [STAThread]
    private static int Main(string[] args)
    {
        // Expects the image path, the printer name and the error-file path, in that order.
        if (args.Length != 3)
        {
            return 2;
        }

        try
        {
            using (var bitmap = new Bitmap(args[0]))
            using (var document = new PrintDocument())
            {
                document.PrinterSettings.PrinterName = args[1];
                if (!document.PrinterSettings.IsValid)
                {
                    throw new InvalidOperationException(
                        "指定されたプリンターを利用できません: " + args[1]);
                }

                document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    if (e.Graphics == null)
                    {
                        throw new InvalidOperationException("プリンターの描画面を取得できません。");
                    }

                    // Draws the image at the top-left of the page at its own size, not fitted to
                    // the paper.
                    e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
                    e.HasMorePages = false;
                };

                document.Print();
            }
            return 0;
        }
        catch (Exception error)
        {
            try
            {
                // Any failure to write is ignored, so exit code 1 is still returned.
                File.WriteAllText(args[2], error.ToString());
            }
            catch
            {
            }
            return 1;
        }
    }
}
