using System;
using System.Runtime.InteropServices;

namespace Pomocne
{
    [ComVisibleAttribute(false)]
    public class PomocneHTML
    {
        /// <summary>
        /// Zamienia amp, cudzysłów, apostrof i <> tak aby nie 
        /// zakłóciły wyświetlania na witrynce
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ConvertXHTMLEntities(string input) {
            string _input = input;
            // Existing "&amp;" is protected first so it is not escaped twice. For example, "a
            // &amp; b & c" becomes "a &amp; b &amp; c". Other existing entities such as "&lt;" are
            // escaped again.
            _input = _input.Replace("&amp;", "amp_token");
            _input = _input.Replace("&", "&amp;");
            _input = _input.Replace("amp_token", "&amp;");
            _input = _input.Replace("<", "&lt;");
            _input = _input.Replace(">", "&gt;");
            _input = _input.Replace("\"", "&quot;");
            _input = _input.Replace("'", "&apos;");

            return _input;
        }
    }
}
