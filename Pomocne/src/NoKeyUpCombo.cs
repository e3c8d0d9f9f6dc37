using System;
using System.Windows.Forms;

namespace Pomocne
{
    /// <summary>
    /// NIE POZWALA NA WYWOLANIE EVENTU SELECTIONITEMCHANGED 
    /// PODCZAS WPISYWANIA 
    /// </summary>
    public class NoKeyUpCombo : ComboBox
    {
        /// <summary>
        /// Key-up messages are dropped before ComboBox handles them, so typing alone does not raise
        /// selection events.
        /// </summary>
        private const Int32 WM_KEYUP = 0x101;

        /// <summary>
        /// Every other message is passed on unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
                return;

            base.WndProc(ref m);

        }
    }

}
