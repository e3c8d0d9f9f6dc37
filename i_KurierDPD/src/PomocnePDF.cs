using System.Drawing.Printing;

namespace PomocnePDF
{
    /// <summary>
    /// Shows or prints a PDF given as bytes, through Pomocne's temp-file hand-over to the shell.
    /// </summary>
    public class PDF
    {
        public static void Drukuj(byte[] pdf, PrinterSettings drukarka)
        {
            Pomocne.Pomocne.WydrukujPDF(pdf, drukarka?.PrinterName);
        }

        public static void Wyswietl(byte[] pdf, PrinterSettings drukarka)
        {
            Pomocne.Pomocne.PokazPDF(pdf);
        }
    }
}
