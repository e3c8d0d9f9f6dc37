/*
 * Translates pivot grid and field chooser texts with one switch on the id string. Its keys are
 * mostly the English wording itself, together with some type-like dialog names and a few patterns
 * that carry {0}/{1} placeholders or & access-key markers. Each case returns its label at once,
 * and a key must match the id exactly, character for character, or the default branch hands the id
 * to the base provider. No state is kept, so the result depends only on the id, and the region
 * around the switch has no effect on behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace PomocneRad
{
    /// <summary>
    /// Pivot grid and field chooser texts. Most ids are the English wording itself, so keys must
    /// match it exactly. Unknown ids go to the base provider.
    /// </summary>
    public class PL_RadPivotGridProvider : PivotGridLocalizationProvider
    {
        /// <summary>
        /// A matching case returns its Polish text. Any other id, null included, goes to the
        /// default branch.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            #region Case

            // Comparison is ordinal and case-sensitive over the whole id, so "Sort a-z" or "Expand
            // " with a trailing space would not match the cases written below.
            switch (id)
            {
                // "GrandTotal" and "Values" are keys without spaces, unlike the English phrases
                // used elsewhere, so the id must use this exact form to get these texts.
                case "GrandTotal":
                    return "RAZEM";
                case "Values":
                    return "Wartość";
                // {0} is replaced by the caller. For example, "Razem {0}" with "2020" becomes
                // "Razem 2020".
                case "Total {0}":
                    return "Razem {0}";
                case "Product":
                    return "Produkt";
                // The aggregate function names from "StdDevP" to "VarP" map to themselves, so they
                // show in their English form. These cases still matter, because they answer before
                // the default branch and so fix the text whatever the base provider would return.
                case "StdDevP":
                    return "StdDevP";
                case "Min":
                    return "Min";
                case "Count":
                    return "Count";
                case "StdDev":
                    return "StdDev";
                case "Sum":
                    return "Sum";
                case "Average":
                    return "Average";
                case "Var":
                    return "Var";
                case "VarP":
                    return "VarP";
                // Both placeholders are kept in the same order, so the caller's two values are
                // joined with one space, unchanged from the English form.
                case "{0} {1}":
                    return "{0} {1}";
                // The date part names from "Year" to "Second" each map to a single Polish word
                // with no placeholder.
                case "Year":
                    return "Rok";
                case "Month":
                    return "Miesiąc";
                case "Quarter":
                    return "Kwartał";
                case "Week":
                    return "Tydzień";
                case "Day":
                    return "Dzień";
                case "Hour":
                    return "Godzina";
                case "Minute":
                    return "Minuta";
                case "Second":
                    return "Sekunda";
                // Here the placeholder comes first: with "2020" this gives "2020 Razem", whereas
                // "Total {0}" above gives "Razem 2020". The two keys are separate and keep their
                // own word order.
                case "{0} Total":
                    return "{0} Razem";
                // With a function name and a field name, for example "Sum" and "Cena", this yields
                // "Sum z Cena".
                case "Pivot_AggregateP0ofP1":
                    return "{0} z {1}";
                // "Expand" and "Collapse", the latter near the end of the switch, are single-word
                // keys distinct from "Expand All" and "Collapse All", which have cases of their
                // own.
                case "Expand":
                    return "Rozszerz";
                case "Collapse All":
                    return "Zwiń wszystko";
                case "Expand All":
                    return "Rozszerz wszystko";
                case "Copy":
                    return "Kopiuj";
                case "Hide":
                    return "Ukryj";
                case "Sort":
                    return "Sortuj";
                case "Best Fit":
                    return "Najlepsze dopasowanie";
                case "Reload Data":
                    return "Przeładuj dane";
                case "Show Field List":
                    return "Pokaż pola";

                // Sorting
                case "Sort A-Z":
                    // In menu text, "&" marks the next character as the access key and shows it
                    // underlined. "&rosnąco" makes Alt+R the shortcut.
                    return "Sortuj &rosnąco A-Z";
                // As with "Sort A-Z", the & before "malejąco" marks m as the access key, so this
                // item's shortcut is Alt+M.
                case "Sort Z-A":
                    return "Sortuj &malejąco Z-A";
                case "More Sort Options ...":
                    return "Więcej opcji &sortowania ...";

                // Filtering
                case "Clear Filter":
                    // The & sits before W, so "Wyczyść" supplies W as the access key, while "Filtr
                    // &etykiet" and "&Filtr wartości" below supply E and F.
                    return "&Wyczyść filtrowanie";
                case "Label Filter":
                    return "Filtr &etykiet";
                case "Value Filter":
                    return "&Filtr wartości";
                // "(Select All)" keeps its parentheses in both key and result. The longer "(Select
                // All Search Result)" further down is a separate key and never matches this one.
                case "(Select All)":
                    return "(Wybierz wszystko)";
                case "Equals...":
                    return "Jest &równa...";
                case "Does Not Equal...":
                    return "Jest &nie równe...";
                // This key is one word with no space or trailing dots, unlike neighbours such as
                // "Equals...", so it matches only an id spelled exactly "BeginsWith".
                case "BeginsWith":
                    return "Zaczyna s&ię...";
                case "Does Not Begin With...":
                    return "Nie zaczyna S&ię od...";
                // Some keys contain "&" themselves. The key must keep its ampersand exactly where
                // it is to match the English menu text, while the Polish label places its own
                // ampersand independently.
                case "Ends Wi&th...":
                    return "Kończy si&ę...";
                case "Does Not End Wit&h...":
                    return "Nie &kończy się...";
                case "Cont&ains...":
                    return "Z&awiera...";
                case "&Does Not Contain...":
                    return "&Nie zawiera...";
                case "&Greater Than...":
                    return "&Większa niż...";
                case "Greater Than &Or Equal To...":
                    // The ampersand selects the access key, so two items in one menu that mark the
                    // same letter share a shortcut.
                    return "Większe niż &Or równe...";
                case "&Less Than...":
                    return "&Mniejsza niż...";
                case "Less Than Or E&qual To...":
                    return "Mniejsze niż O&r równe...";
                case "Bet&ween...":
                    return "Pomię&dzy...";
                case "Not &Between...":
                    return "&Poza...";
                // Key and label are identical here, so the item keeps T as its access key.
                case "&Top 10...":
                    return "&Top 10...";
                case "(Select All Search Result)":
                    return "(Wybierz wszystkie wyniki wyszukiwania)";
                case "&Available Filters":
                    return "&Dostępne filtry";
                case "Select Multiple Items":
                    return "Wybieraj wiele elementów";

                // Misc.
                case "No Calculation":
                    // The calculation names from "No Calculation" to "Index" are fixed texts.
                    // "Running Total In" and "% Running Total In" map to themselves and so appear
                    // in English.
                    return "Brak obliczeń";
                case "(previous)":
                    return "(poprzedni)";
                case "(next)":
                    return "(następny)";
                // The leading "%" is part of both key and label. "% Of" below is matched with a
                // capital O and would not match an id written "% of".
                case "% of Grand Total":
                    return "% RAZEM";
                case "% of Column Total":
                    return "% Wszystkich Kolumn";
                case "% of Row Total":
                    return "% Wszystkich Wierszy";
                case "% Of":
                    return "% z";
                case "Difference From":
                    return "różnica od";
                case "% Difference From":
                    return "% różnicy od";
                case "Running Total In":
                    return "Running Total In";
                case "% Running Total In":
                    return "% Running Total In";
                case "Rank Smallest to Largest":
                    return "Pozycja od najmniejszego do największego";
                case "Rank Largest to Smallest":
                    return "Pozycja od największego do najmniejszego";
                case "Index":
                    return "Indeks";
                // The caller fills {0} with the calculation name.
                case "Show value as ({0})":
                    return "Pokaż wartość jako ({0})";
                // These lowercase condition phrases are separate keys from menu items such as
                // "Equals..." and "Does Not Equal..." above. Because matching is exact, "equals"
                // never picks up the text of "Equals...", and the other way round.
                case "equals":
                    return "równa się";
                case "does not equal":
                    return "nie równe";
                case "is greater than":
                    return "jest większe niż";
                case "is greater than or equal to":
                    return "jest większe lub równe";
                case "is less than":
                    return "jest mniejsze niż";
                case "is less than or equal to":
                    return "jest mniejsze lub równe";
                case "begins with":
                    return "rozpoczyna z";
                case "does not begin with":
                    return "nie rozpoczyna z";
                case "ends with":
                    return "kończy z";
                case "does not end with":
                    return "nie kończy z";
                case "contains":
                    return "zawiera";
                case "does not contain":
                    return "nie zawiera";
                case "is between":
                    return "jest między";
                case "is not between":
                    return "nie jest między";
                // "Label Filter ({0})" differs from "Label Filter" by its placeholder suffix and
                // has its own case. With a field named "Region" it yields "Filtr etykiet
                // (Region)".
                case "Label Filter ({0})":
                    return "Filtr etykiet ({0})";



                // Value format
                case "Custom format":
                    // "Custom format" is matched with a lowercase f, so an id written "Custom
                    // Format" would not reach this case.
                    return "Własny format";
                case "Fixed-point with 2 decimal digits":
                    return "Stałoprzecinkową z 2 cyfr po przecinku";
                // The symbol at the start of each key is part of the match, so these keys must
                // keep the exact characters, including "€" and "°".
                case "$ prefixed currency with 2 decimal digits":
                    return "$ poprzedzona symbolem waluty z 2 cyframi po przecinku";
                case "€ postfixed currency with 2 decimal digits":
                    return "€ zakończona symbolem waluty z 2 cyframi po przecinku";
                case "°C postfixed temperature with 2 decimal digits":
                    return "°C symbol temperatury z 2 cyframi po przecinku";
                case "°F postfixed temperature with 2 decimal digits":
                    return "°F symbol temperatury z 2 cyframi po przecinku";
                case "Exponential (scientific)":
                    return "Wykładnicza (naukowe)";

                // "Format Options" and "Format Options ({0})" are two keys, and the second carries
                // the caller's value in parentheses: "Cena" gives "Opcje formatowania (Cena)".
                case "Format Options":
                    return "Opcje formatowania";
                case "Format Options ({0})":
                    return "Opcje formatowania ({0})";
                case "Sort Options ({0})":
                    return "Opcje sortowania ({0})";
                case "Top":
                    return "Góra";
                case "Bottom":
                    return "Dół";
                case "Items":
                    return "Pozycje";
                case "Percent":
                    return "Procent";
                // With "Cena" this gives "Top10 filtrów (Cena)", and "Value Filter ({0})" below
                // fills its placeholder the same way.
                case "Top10 Filter ({0})":
                    return "Top10 filtrów ({0})";
                case "Value Filter ({0})":
                    return "Filtr wartości ({0})";



                // Dialogs
                case "Summarize Values By":
                    // The dialog texts from here on mix long English sentences used as keys with
                    // short labels. A long key, such as the one two lines down, must match
                    // character for character, including its final full stop.
                    return "Podsumowanie wartości";
                case "Custom Name:":
                    return "Własna nazwa:";
                case "Choose the type of calculation that you want to use to summarize data from the selected field.":
                    return "Wybierz typ obliczenia, które chcesz użyć do podsumowania danych z wybranego pola.";
                case "FieLabelld Name":
                    return "FieLabelld Name";
                case "Source Name:":
                    return "Źródłowa nazwa:";
                // Dialog titles are looked up by the dialog's type-like name rather than by
                // English text.
                case "AggregateOptionsDialog":
                    return "Opcje podsumowania";
                // "Cancel" and "OK" carry no dialog name, so any caller asking for either key gets
                // these texts.
                case "Cancel":
                    return "Anuluj";
                case "OK":
                    return "OK";
                case "CalculationOptionsDialog":
                    return "Opcje wyliczenia";
                case "Base Item:":
                    return "Pozycja bazowa:";
                case "Base Field:":
                    return "Pole bazowe:";
                case "Show Value As":
                    return "Pokaż wartość jako";
                case "Show items for which the label":
                    return "Pokaż elementy, dla których są etykiety";
                case "LabelFilterOptionsDialog":
                    return "Opcje filtra etykiet";
                case "and":
                    return "i";
                case "Format":
                    return "Format";
                // This key holds the currency and unit symbols and the full stops exactly as
                // written. A change to any character of the English sentence stops the match, and
                // the id then goes to the base provider.
                case "The format should identify the measurement type of the value. ($, ¥, €, kg., lb., m.) The format would be used for general computations such as Sum, Average, Min, Max and others.":
                    return "Format powinnien rozpoznawać rodzaj pomiaru wartości. ($, ¥, €, kg., lb., m.) Format będzie wykorzystywany do ogólnych obliczeń, takich jak Sum, Average, Min, Max i inne.";
                case "NumberFormatOptionsDialog":
                    return "Opcje formatowania liczb";
                case "General Format":
                    return "Ogólny Format";
                case "Sort Ascending (A-Z) by:":
                    return "Sortuj rosnąco (A-Z):";
                case "Sort Descending (Z-A) by:":
                    return "Sortuj malejąco (Z-A):";
                // "Sort options" and "SortOptionsDialog" are different keys that return the same
                // "Opcje sortowania", and "Sort Options ({0})" above is a third key with its own
                // text.
                case "Sort options":
                    return "Opcje sortowania";
                case "SortOptionsDialog":
                    return "Opcje sortowania";
                case "Show":
                    return "Pokaż";
                // The padding spaces on each side are part of the returned label.
                case "by":
                    return " z ";
                case "Top10FilterOptionsDialog":
                    return "Opcje filtra Top10";
                case "Show items for which":
                    return "Pokaż elementy, które";
                case "ValueFilterOptionsDialog":
                    return "Opcje filtra wartości";

                // The five drag prompts are separate keys for the data, column, general, filter
                // and row areas, and each returns its own sentence.
                case "Drag data items here":
                    return "Przeciągnij elementy danych tutaj";
                case "Drag column items here":
                    return "Przeciągnij elementy kolumn tutaj";
                case "Drag items here":
                    return "Przeciągnij elementy tutaj";
                case "Drag filter items here":
                    return "Przeciągnij elementy filtru tutaj";
                case "Drag row items here":
                    return "Przeciagnij elementy wierszy tutaj";
                // Both placeholders must stay, because the caller passes a key and an aggregate
                // list.
                case "Key: {0}; Aggregates: {1}":
                    return "Klucz: {0}; Sumy: {1}";
                case "Error":
                    return "Błąd";
                case "Should have at least one KPI member defined (Goal, Status, Trend, Value)":
                    return "Should have at least one KPI member defined (Goal, Status, Treand, Value)";
                // With "Goal" this gives "Brakuje wymaganej właściwości: Goal". The colon and
                // space before {0} are kept, so the value follows the text as it does in English.
                case "Required property is missing: {0}":
                    return "Brakuje wymaganej właściwości: {0}";
                // Both placeholders keep the key's order: with 3 and 42 this yields "Porządek: 3 |
                // Wartość: 42".
                case "Ordinal: {0} | Value: {1}":
                    return "Porządek: {0} | Wartość: {1}";
                case "Aggregates":
                    return "Sumowania";
                case "Search...":
                    return "Szukaj...";
                case "Add to":
                    return "Dodaj do";
                case "Fields:":
                    return "Pola:";
                // "Field Chooser" and "Choose fields:" are distinct keys with different labels, so
                // the window title and the list caption can be worded apart.
                case "Field Chooser":
                    return "Wybierz pola";
                case "Column Area":
                    return "Obszar kolumny";
                case "Data Area":
                    return "Obszar danych";
                case "Filter Area":
                    return "Obszar filtra";
                case "Row Area":
                    return "Obszar wierszy";
                case "Choose fields:":
                    return "Dostępne pola:";
                case "Update":
                    return "Aktualizuj";
                case "Defer Layout Update":
                    return "Wstrzymaj zmianę aktualizacji wyglądu";
                case "Drag fields between areas below:":
                    return "Przeciągnij między obszarami dostępne pola:";
                case "Row Labels":
                    return "Etykiety wierszy";
                case "Column Labels":
                    return "Etykiety kolumn";
                case "Report Filter":
                    return "Etykiety raportów";
                // "None" and "(none)" are two keys returning "Nic" and "(nic)", and only the
                // parentheses keep them apart.
                case "None":
                    return "Nic";
                case "Fit width":
                    return "Dopasuj szerokość";
                case "Fit height":
                    return "Dopasuj wysokość";
                case "Compact":
                    return "Komapaktowy";
                case "Tabular":
                    return "Tabelaryczny";
                case "Fit all":
                    return "Dopasuj wszystkie";
                // The print settings texts start here. "Down, then over" and "Over, then down" map
                // to themselves, so their English wording is what the caller receives.
                case "Print order":
                    return "Polecenie wydruku";
                case "Down, then over":
                    return "Down, then over";
                case "Over, then down":
                    return "Over, then down";
                case "Fonts and colors":
                    return "Czcionka i kolor";
                case "Background":
                    return "Tło";
                case "(none)":
                    return "(nic)";
                case "Font":
                    return "Czcionka";
                // The cell font labels keep a trailing colon in both key and label. "GrandTotal
                // cells:" and "SubTotal cells:" are separate keys that differ only in the capitals
                // of "RAZEM" and "Razem".
                case "GrandTotal cells:":
                    return "RAZEM komórka:";
                case "Aggregate/group descriptors font:":
                    return "Aggregate/group descriptors:";
                case "SubTotal cells:":
                    return "Razem komórka:";
                case "Column/row header cells font:":
                    return "Kolumna/wiersz nagłówek komórki:";
                case "Data cells font:":
                    return "Dane komórek:";
                case "Grid lines color:":
                    return "Kolor linii siatki:";
                case "Settings":
                    return "Ustawienia wydruku";
                case "Layout Type:":
                    return "Rodzaj układu:";
                case "Scale mode:":
                    return "Tryb skali:";
                case "Print selection only":
                    return "Wydrukuj tylko wybrane";
                case "Show grid lines":
                    return "Pokaż linie siatki";
                case "Collapse":
                    return "Zwinięte";
                case "Calculated Fields":
                    return "Obliczone pola";
                // "Max" maps to itself like the aggregate names near the top. It sits apart from
                // "Min", and because all labels are distinct, its position does not affect the
                // match.
                case "Max":
                    return "Max";
                // "NullValue" is a single-word key, and its label "(pusty)" is returned with its
                // parentheses.
                case "NullValue":
                    return "(pusty)";
                // Falling back to the base provider means that untranslated pivot texts show in
                // English rather than blank.
                default:
                    // The base method receives the same id unchanged, so whatever the base class
                    // does with it decides the result for every key not listed above.
                    return base.GetLocalizedString(id);
            }

            #endregion 
        }
    }
}
