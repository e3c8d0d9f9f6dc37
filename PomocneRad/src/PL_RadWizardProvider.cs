/*
 * Gives the wizard's navigation buttons fixed Polish captions, one per known button id.
 */
using Telerik.WinControls.UI;

namespace PomocneRad
{
    public class PL_RadWizardProvider : RadWizardLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadWizardStringId.BackButtonText:
                    // Spaces separate the arrow from the word, and the Next caption mirrors this
                    // on the other side.
                    return "<   Wstecz";
                case RadWizardStringId.NextButtonText:
                    return "Dalej   >";
                case RadWizardStringId.CancelButtonText:
                    return "Anuluj";
                case RadWizardStringId.FinishButtonText:
                    return "Wykonaj";
                case RadWizardStringId.HelpButtonText:
                    // Telerik's HTML-like markup renders this caption underlined.
                    return "<html><u>Pomoc</u></html>";

            }

            // Unmatched ids get an empty string, not the base provider's text.
            return string.Empty;
        }
    }
}
