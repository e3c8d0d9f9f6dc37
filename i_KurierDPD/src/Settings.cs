using System.Drawing.Printing;

namespace i_KurierDPD.Properties {
    
    
    // The default printers are kept as text (Extend.ToXML) and read back with ToPrinterSettings.
    public sealed partial class Settings {
        
        // Mono's ApplicationSettingsBase.Save writes a setting still at its default value as an empty
        // value; assigning each setting its own value first has every value written as it is.
        public override void Save() {
            foreach (System.Configuration.SettingsProperty p in Properties) {
                this[p.Name] = this[p.Name];
            }
            base.Save();
        }
        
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
