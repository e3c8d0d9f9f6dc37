using System.Collections.Generic;
using DPDPackageObjServices;

namespace i_KurierDPD
{
    /// <summary>
    /// Calls to the carrier's web service at the DPDPackageObjServicesService address.
    /// </summary>
    public class DPD_InOut
    {
        private static AuthData Autoryzacja(_IdentyfikacjaDPD ident)
        {
            return new AuthData { Login = ident.login, Password = ident.password, MasterFid = ident.masterFID };
        }

        /// <summary>
        /// Labels of the given parcels as PDF bytes, or null when the service refuses them.
        /// </summary>
        public static byte[] PobierzEtykiety(_IdentyfikacjaDPD ident, List<long> lParcelsId, string sTyp)
        {
            using (var serwis = new DPDPackageObjServicesService { Url = Properties.Settings.Default.DPDPackageObjServicesService })
            {
                DocumentResult wynik = serwis.GenerateLabels(Autoryzacja(ident), lParcelsId.ToArray(), sTyp, Properties.Settings.Default.FormatWydrukuEtykiety);
                return wynik.Status == "OK" ? wynik.DocumentData : null;
            }
        }

        /// <summary>
        /// The handover confirmation of the given parcels as PDF bytes, or null when refused; the
        /// carrier's session id is given back through iIdSession.
        /// </summary>
        public static byte[] PobierzPotwierdzenie(_IdentyfikacjaDPD ident, List<long> lParcelsId, ref long iIdSession, string sTyp)
        {
            using (var serwis = new DPDPackageObjServicesService { Url = Properties.Settings.Default.DPDPackageObjServicesService })
            {
                DocumentResult wynik = serwis.GenerateProtocol(Autoryzacja(ident), lParcelsId.ToArray(), sTyp, Properties.Settings.Default.FormatWydrukuPotwierdzenia);
                if (wynik.Status != "OK")
                    return null;
                iIdSession = wynik.SessionId;
                return wynik.DocumentData;
            }
        }
    }
}
