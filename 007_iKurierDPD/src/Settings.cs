using System.Drawing.Printing;

namespace i_KurierDPD.Properties {
    
    
    // The default printers are kept as text (Extend.ToXML) and read back with ToPrinterSettings.
    public sealed partial class Settings {
        
        public PrinterSettings DomyslnaDrukarkaEtykiet {
            get {
                return DomyslnaDrukarkaEtykietXML.ToPrinterSettings() ?? new PrinterSettings();
            }
            set {
                DomyslnaDrukarkaEtykietXML = value.ToXML();
            }
        }
        
        public PrinterSettings DomyslnaDrukarkaPotwierdzen {
            get {
                return DomyslnaDrukarkaPotwierdzenXML.ToPrinterSettings() ?? new PrinterSettings();
            }
            set {
                DomyslnaDrukarkaPotwierdzenXML = value.ToXML();
            }
        }
    }
}
