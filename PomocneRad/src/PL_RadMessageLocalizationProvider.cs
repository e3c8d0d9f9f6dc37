/*
 * Supplies Polish captions for the standard message box buttons by overriding the Telerik
 * localization lookup, which matches each known button id and returns fixed text.
 */
using Telerik.WinControls;

namespace PomocneRad
{
    public class PL_RadMessageLocalizationProvider : RadMessageLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadMessageStringId.Abort:
                    return "Porzuć";
                case RadMessageStringId.Cancel:
                    return "Anuluj";
                case RadMessageStringId.Ignore:
                    return "Ignoruj";
                case RadMessageStringId.No:
                    return "Nie";
                case RadMessageStringId.OK:
                    return "OK";
                case RadMessageStringId.Retry:
                    return "Powtórz";
                case RadMessageStringId.Yes:
                    return "Tak";
            }

            // Any id not matched above is resolved by the base provider, so only these seven
            // button captions change.
            return base.GetLocalizedString(id);
        } 
    }
}
