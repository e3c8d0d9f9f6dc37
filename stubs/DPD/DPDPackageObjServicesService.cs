// Stands in for the carrier's (DPD) web service as a web reference reaches it: only the two calls
// that DPD_InOut makes, done here in process. It refuses empty credentials or a FID of 0 and
// otherwise returns a small valid PDF that lists the parcels it was given.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace DPDPackageObjServices
{
    /// <summary>Login, password and FID that every call carries.</summary>
    public class AuthData
    {
        public string Login;
        public string Password;
        public int MasterFid;
    }

    /// <summary>A call's answer: Status "OK" with the document, or the reason it was refused.</summary>
    public class DocumentResult
    {
        public string Status;
        public long SessionId;
        public byte[] DocumentData;
    }

    public class DPDPackageObjServicesService : IDisposable
    {
        private static long lastSession = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond;

        public string Url { get; set; }

        /// <summary>Labels for the given parcels.</summary>
        public DocumentResult GenerateLabels(AuthData auth, long[] parcelIds, string sessionType, string pageFormat)
        {
            return Generate(auth, parcelIds, false, "Etykiety", sessionType, pageFormat);
        }

        /// <summary>The handover protocol for the given parcels, under a new session id.</summary>
        public DocumentResult GenerateProtocol(AuthData auth, long[] parcelIds, string sessionType, string pageFormat)
        {
            return Generate(auth, parcelIds, true, "Protokol przekazania", sessionType, pageFormat);
        }

        private static DocumentResult Generate(AuthData auth, long[] parcelIds, bool session, string title, string sessionType, string pageFormat)
        {
            if (auth == null || string.IsNullOrEmpty(auth.Login) || string.IsNullOrEmpty(auth.Password))
                return new DocumentResult { Status = "DISALLOWED_EMPTY_CREDENTIALS" };
            if (auth.MasterFid == 0)
                return new DocumentResult { Status = "DISALLOWED_FID" };
            if (parcelIds == null || parcelIds.Length == 0)
                return new DocumentResult { Status = "EMPTY_PARCEL_LIST" };

            var r = new DocumentResult { Status = "OK" };
            var lines = new List<string> { title + " " + sessionType + " " + pageFormat, "FID " + auth.MasterFid };
            if (session)
            {
                r.SessionId = Interlocked.Increment(ref lastSession);
                lines.Add("Sesja " + r.SessionId);
            }
            foreach (long id in parcelIds)
                lines.Add("Paczka " + id);
            r.DocumentData = Pdf(lines);
            return r;
        }

        /// <summary>One A4 page of Helvetica text lines, with a correct cross-reference table.</summary>
        private static byte[] Pdf(List<string> lines)
        {
            var text = new StringBuilder("BT /F1 12 Tf 50 800 Td 16 TL\n");
            foreach (string l in lines)
                text.Append("(").Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            text.Append("ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets)
                pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public void Dispose() { }
    }
}
