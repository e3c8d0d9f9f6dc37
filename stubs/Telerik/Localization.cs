// Stands in for the commercial UI suite (Telerik.WinControls): localization providers and string ids.
using System;

namespace Telerik.WinControls.Localization
{
    /// <summary>The provider every control of kind T reads its texts from; the base T until one is set.</summary>
    public static class LocalizationProvider<T> where T : class, new()
    {
        private static T current;
        public static event EventHandler CurrentProviderChanged;

        public static T CurrentProvider
        {
            get { return current ?? (current = new T()); }
            set { current = value; CurrentProviderChanged?.Invoke(null, EventArgs.Empty); }
        }
    }
}

namespace Telerik.WinControls
{
    public static class RadMessageStringId
    {
        public const string Abort = "Abort", Cancel = "Cancel", Ignore = "Ignore", No = "No", OK = "OK", Retry = "Retry", Yes = "Yes";
    }

    /// <summary>English captions of the message box buttons.</summary>
    public class RadMessageLocalizationProvider
    {
        public virtual string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadMessageStringId.Abort: return "Abort";
                case RadMessageStringId.Cancel: return "Cancel";
                case RadMessageStringId.Ignore: return "Ignore";
                case RadMessageStringId.No: return "No";
                case RadMessageStringId.OK: return "OK";
                case RadMessageStringId.Retry: return "Retry";
                case RadMessageStringId.Yes: return "Yes";
            }
            return string.Empty;
        }
    }
}

namespace Telerik.WinControls.UI
{
    public static class RadWizardStringId
    {
        public const string BackButtonText = "BackButtonText", NextButtonText = "NextButtonText", CancelButtonText = "CancelButtonText",
            FinishButtonText = "FinishButtonText", HelpButtonText = "HelpButtonText";
    }

    public class RadWizardLocalizationProvider
    {
        public virtual string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadWizardStringId.BackButtonText: return "< Back";
                case RadWizardStringId.NextButtonText: return "Next >";
                case RadWizardStringId.CancelButtonText: return "Cancel";
                case RadWizardStringId.FinishButtonText: return "Finish";
                case RadWizardStringId.HelpButtonText: return "Help";
            }
            return string.Empty;
        }
    }

    /// <summary>Pivot texts are keyed by their English wording; the base gives the id back.</summary>
    public class PivotGridLocalizationProvider
    {
        public virtual string GetLocalizedString(string id)
        {
            return id ?? string.Empty;
        }
    }
}
