/*
 * Maps the grid's text ids to Polish labels through one switch on the id string, in which every
 * case returns at once, so the first exact match ends the call and no case falls through to the
 * next. Most keys are RadGridStringId constants, and a few are English phrases for texts that are
 * looked up by their wording. The class keeps no state, so the same id always yields the same
 * text, and calls made in any order give the same results.
 */
using Telerik.WinControls.UI.Localization;

namespace PomocneRad
{
    /// <summary>
    /// Supplies Polish text for grid ids by matching each id string exactly. Ids that no case lists
    /// get an empty string, not the base class's English text, so a missing case shows up as a
    /// blank label.
    /// </summary>
    public class PL_RadGridViewProvider : RadGridLocalizationProvider
    {
        /// <summary>
        /// Called with the id of each text the grid needs. A null or unknown id reaches the final
        /// return and yields "".
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            // Case labels must be compile-time constants, so the RadGridStringId members used here
            // are const strings. Two labels with the same value, including a literal equal to one
            // of those constants, stop the file from compiling.
            switch (id)
            {
                // Matching compares the whole string ordinally and case-sensitively, as for any C#
                // switch on string, so an id that differs only in letter case or carries an extra
                // space matches no case here.
                case RadGridStringId.PleaseSelectValidCellValue:
                    return "Proszę wybrać poprawną wartość komórki";
                case RadGridStringId.PleaseSetValidCellValue:
                    return "Proszę ustawić poprawną wartość komórki";
                case RadGridStringId.PleaseSetValidCellValues:
                    return "Proszę ustawić poprawne wartości komórek";
                case RadGridStringId.PleaseSetValidExpression:
                    return "Proszę ustawić poprawne wyrażenie";
                // Each returned string is passed back exactly as written, because the method does
                // no trimming, formatting or further lookup of its own, so what a case returns is
                // what the caller receives.
                case RadGridStringId.ConditionalFormattingItem:
                    return "Item";
                case RadGridStringId.InvalidParameters:
                    return "Niepoprawne parametry";
                // The FilterFunction ids in this block and the FilterOperator ids further down are
                // separate keys that mostly return the same Polish words. For example,
                // FilterFunctionContains and FilterOperatorContains both give "Zawiera", and
                // editing one of them leaves the other unchanged.
                case RadGridStringId.FilterFunctionsBetween:
                    return "Między";
                case RadGridStringId.FilterFunctionContains:
                    return "Zawiera";
                case RadGridStringId.FilterFunctionDoesNotContain:
                    return "Nie zawiera";
                case RadGridStringId.FilterFunctionEndsWith:
                    return "Kończy się";
                case RadGridStringId.FilterFunctionEqualTo:
                    return "Równy";
                case RadGridStringId.FilterFunctionGreaterThan:
                    return "Większy niż";
                case RadGridStringId.FilterFunctionGreaterThanOrEqualTo:
                    return "Większy niż lub równy";
                case RadGridStringId.FilterFunctionIsEmpty:
                    return "Jest pusty";
                case RadGridStringId.FilterFunctionIsNull:
                    return "Is null";
                case RadGridStringId.FilterFunctionLessThan:
                    return "Mniejszy niż";
                case RadGridStringId.FilterFunctionLessThanOrEqualTo:
                    return "Mniejszy niż lub równy";
                case RadGridStringId.FilterFunctionNoFilter:
                    return "Bez filtrów";
                case RadGridStringId.FilterFunctionNotBetween:
                    return "Nie pomiędzy";
                case RadGridStringId.FilterFunctionNotEqualTo:
                    return "Nie równy";
                case RadGridStringId.FilterFunctionNotIsEmpty:
                    return "Nie pusty";
                case RadGridStringId.FilterFunctionNotIsNull:
                    return "Nie jest null";
                case RadGridStringId.FilterFunctionStartsWith:
                    return "Zaczyna się";
                case RadGridStringId.FilterFunctionsCustom:
                    return "Własny";
                // Every case returns and all labels are distinct, so a case's position has no
                // effect on which text an id gets. A new entry can be added anywhere in the switch
                // without changing existing results.
                case RadGridStringId.FilterOperatorBetween:
                    return "Między";
                case RadGridStringId.FilterOperatorContains:
                    return "Zawiera";
                case RadGridStringId.FilterOperatorDoesNotContain:
                    return "Nie zawiera";
                case RadGridStringId.FilterOperatorEndsWith:
                    return "Kończy się";
                case RadGridStringId.FilterOperatorEqualTo:
                    return "Równy";
                case RadGridStringId.FilterOperatorGreaterThan:
                    return "Większy niż";
                case RadGridStringId.FilterOperatorGreaterThanOrEqualTo:
                    return "Większy niż lub równy";
                case RadGridStringId.FilterOperatorIsEmpty:
                    return "Jest pusty";
                case RadGridStringId.FilterOperatorIsNull:
                    return "Jest null";
                case RadGridStringId.FilterOperatorLessThan:
                    return "Mniejszy niż";
                case RadGridStringId.FilterOperatorLessThanOrEqualTo:
                    return "Mniejszy niż lub równy";
                case RadGridStringId.FilterOperatorNoFilter:
                    return "Bez filtrów";
                case RadGridStringId.FilterOperatorNotBetween:
                    return "Nie miedzy";
                case RadGridStringId.FilterOperatorNotEqualTo:
                    return "Nie równy";
                case RadGridStringId.FilterOperatorNotIsEmpty:
                    return "Nie pusty";
                case RadGridStringId.FilterOperatorNotIsNull:
                    return "Nie null";
                case RadGridStringId.FilterOperatorStartsWith:
                    return "Zaczyna się";
                case RadGridStringId.FilterOperatorIsLike:
                    return "Jak";
                case RadGridStringId.FilterOperatorNotIsLike:
                    return "Nie jak";
                case RadGridStringId.FilterOperatorIsContainedIn:
                    return "Zawartych w";
                case RadGridStringId.FilterOperatorNotIsContainedIn:
                    return "Nie zawartych w";
                case RadGridStringId.FilterOperatorCustom:
                    return "Użytkowy";
                // CustomFilterMenuItem returns the same "Użytkowy" as FilterOperatorCustom just
                // above, but it is its own key, so the two stay alike only if both are edited
                // together.
                case RadGridStringId.CustomFilterMenuItem:
                    return "Użytkowy";
                case RadGridStringId.CustomFilterDialogCaption:
                    // {0} is filled in by the caller, so it must stay in the text. Adding a
                    // placeholder with a higher index than the caller supplies makes string.Format
                    // throw.
                    return "RadGridView Filter Dialog [{0}]";
                // The CustomFilterDialog ids from here through CustomFilterDialogFalse hold the
                // label, radio button, button, check box and true/false texts named by their ids,
                // and each needs a case of its own to get any text at all.
                case RadGridStringId.CustomFilterDialogLabel:
                    return "Pokaż wiersze gdzie:";
                case RadGridStringId.CustomFilterDialogRbAnd:
                    return "I";
                case RadGridStringId.CustomFilterDialogRbOr:
                    return "Albo";
                // "OK" is returned unchanged for four ids in this switch: this one,
                // FilterMenuButtonOK, ConditionalFormattingBtnOK and ExpressionFormOKButton. The
                // case is still needed, because without it the id would get the empty fallback
                // rather than "OK".
                case RadGridStringId.CustomFilterDialogBtnOk:
                    return "OK";
                case RadGridStringId.CustomFilterDialogBtnCancel:
                    return "Anuluj";
                case RadGridStringId.CustomFilterDialogCheckBoxNot:
                    return "Nie";
                case RadGridStringId.CustomFilterDialogTrue:
                    return "Prawda";
                case RadGridStringId.CustomFilterDialogFalse:
                    return "Fałsz";
                // The FilterMenu ids that follow cover the titles, search hint, clear command,
                // buttons and selection choices named by their ids, each returned as a fixed
                // literal with no placeholder.
                case RadGridStringId.FilterMenuAvailableFilters:
                    return "Dostępne filtry";
                case RadGridStringId.FilterMenuSearchBoxText:
                    return "Szukaj...";
                case RadGridStringId.FilterMenuClearFilters:
                    return "Wyczyść filtry";
                case RadGridStringId.FilterMenuButtonOK:
                    return "OK";
                case RadGridStringId.FilterMenuButtonCancel:
                    return "Anulluj";
                case RadGridStringId.FilterMenuSelectionAll:
                    return "Wszystkie";
                case RadGridStringId.FilterMenuSelectionAllSearched:
                    return "Wszystkie wyniki wyszukiwania";
                // FilterMenuSelectionNull and FilterMenuSelectionNotNull are distinct from
                // FilterFunctionIsNull and FilterOperatorIsNull above, which have texts of their
                // own, so changing one group does not touch the other.
                case RadGridStringId.FilterMenuSelectionNull:
                    return "Null";
                case RadGridStringId.FilterMenuSelectionNotNull:
                    return "Nie Null";
                // Some texts have no RadGridStringId member and are looked up by their English
                // wording. The label must match that wording exactly, including case and the
                // trailing colon, or the lookup falls through to "".
                case "Filter by specific dates:":
                    return "Filtruj według dat:";
                // The 7 in "W ciągu ostatnich 7 dni" is part of the literal, not a placeholder, so
                // nothing is substituted into this text.
                case RadGridStringId.FilterFunctionToday:
                    return "Dzisiaj";
                case RadGridStringId.FilterFunctionYesterday:
                    return "Wczoraj";
                case RadGridStringId.FilterFunctionDuringLast7days:
                    return "W ciągu ostatnich 7 dni";
                // These logical operator texts are capitalised except "I", while
                // CustomFilterDialogRbAnd and CustomFilterDialogRbOr above give "I" and "Albo".
                // Letter case is set per id, so the same word can appear in different forms on
                // different controls.
                case RadGridStringId.FilterLogicalOperatorAnd:
                    return "I";
                case RadGridStringId.FilterLogicalOperatorOr:
                    return "ALBO";
                case RadGridStringId.FilterCompositeNotOperator:
                    return "NIE";
                // The ids from DeleteRowMenuItem down to CutMenuItem supply menu item captions,
                // each a plain literal with no placeholder.
                case RadGridStringId.DeleteRowMenuItem:
                    return "Usuń wiersz";
                case RadGridStringId.SortAscendingMenuItem:
                    return "Sortuj rosnąco";
                case RadGridStringId.SortDescendingMenuItem:
                    return "Sortuj malejąco";
                case RadGridStringId.ClearSortingMenuItem:
                    return "Wyczyść sortowanie";
                case RadGridStringId.ConditionalFormattingMenuItem:
                    return "Formatowanie warunkowe";
                case RadGridStringId.GroupByThisColumnMenuItem:
                    return "Grupowanie tej kolumny";
                case RadGridStringId.UngroupThisColumn:
                    return "Rozgrupuj tą kolumne";
                case RadGridStringId.ColumnChooserMenuItem:
                    return "Wybór kolumn";
                case RadGridStringId.HideMenuItem:
                    return "Ukryj kolumne";
                case RadGridStringId.HideGroupMenuItem:
                    return "Ukryj grupe";
                case RadGridStringId.UnpinMenuItem:
                    return "Odepnij kolumne";
                case RadGridStringId.UnpinRowMenuItem:
                    return "Odepnij wiersz";
                // PinMenuItem returns a noun, while the four PinAt ids below return phrases naming
                // a side. Each is a separate key, so rewording one leaves the rest as they are.
                case RadGridStringId.PinMenuItem:
                    return "Przypięcie";
                case RadGridStringId.PinAtLeftMenuItem:
                    return "Przypnij po lewej";
                case RadGridStringId.PinAtRightMenuItem:
                    return "Przypnij po prawej";
                case RadGridStringId.PinAtBottomMenuItem:
                    return "Przypnij do dołu";
                case RadGridStringId.PinAtTopMenuItem:
                    return "Przypnij do góry";
                case RadGridStringId.BestFitMenuItem:
                    return "Najlepsze dopasowanie";
                case RadGridStringId.PasteMenuItem:
                    return "Wklej";
                case RadGridStringId.EditMenuItem:
                    return "Edytuj";
                case RadGridStringId.ClearValueMenuItem:
                    return "Wyczyść wartość";
                case RadGridStringId.CopyMenuItem:
                    return "Kopiuj";
                case RadGridStringId.CutMenuItem:
                    return "Wytnij";
                // The whole prompt is one literal with no placeholder, so the new-row text is the
                // same wherever this provider answers for AddNewRowString.
                case RadGridStringId.AddNewRowString:
                    return "Kliknij tutaj aby dodać nowy wiersz";
                // SearchRowResultsOfLabel and PagingPanelOfPagesLabel further down both return
                // "of". They are distinct keys, and each must be changed on its own.
                case RadGridStringId.SearchRowResultsOfLabel:
                    return "of";
                case RadGridStringId.SearchRowMatchCase:
                    return "Wielkość liter";
                case RadGridStringId.ConditionalFormattingSortAlphabetically:
                    // Entries from here down to the expression editor feed the conditional
                    // formatting dialog.
                    return "Sortuj kolumny alfabetycznie";
                //Conditional formatting
                case RadGridStringId.ConditionalFormattingCaption:
                    // The ids from ConditionalFormattingCaption through
                    // ConditionalFormattingBtnApply give the rule manager its title, labels,
                    // groups, check boxes and buttons. ConditionalFormattingLblValue1 and
                    // ConditionalFormattingLblValue2 differ only in their digit, like the
                    // "[Wartość1]" and "[Wartość2]" names used in the condition texts below.
                    return "Formatowanie warunkowe Menedżer reguł";
                case RadGridStringId.ConditionalFormattingLblColumn:
                    return "Formatuj komórki tylko z";
                case RadGridStringId.ConditionalFormattingLblName:
                    return "Nazwa reguły";
                case RadGridStringId.ConditionalFormattingLblType:
                    return "Wartość komórki";
                case RadGridStringId.ConditionalFormattingLblValue1:
                    return "Wartość 1";
                case RadGridStringId.ConditionalFormattingLblValue2:
                    return "Wartość 2";
                case RadGridStringId.ConditionalFormattingGrpConditions:
                    return "Reguły";
                case RadGridStringId.ConditionalFormattingGrpProperties:
                    return "Właściwości reguły";
                case RadGridStringId.ConditionalFormattingChkApplyToRow:
                    return "Zastosuj to formatowanie do całego wiersza";
                case RadGridStringId.ConditionalFormattingChkApplyOnSelectedRows:
                    return "Zastosuj to formatowanie jeżeli wiersz jest wybrany";
                case RadGridStringId.ConditionalFormattingBtnAdd:
                    return "Dodaj nową regułę";
                case RadGridStringId.ConditionalFormattingBtnRemove:
                    return "Usuń";
                case RadGridStringId.ConditionalFormattingBtnOK:
                    return "OK";
                case RadGridStringId.ConditionalFormattingBtnCancel:
                    return "Anulluj";
                case RadGridStringId.ConditionalFormattingBtnApply:
                    return "Akceptuj";
                // The literal keys below are the English condition names shown in the rule type
                // list. Any change to a key's spelling or bracketed tokens stops it from matching.
                case "Rule applies on:":
                    return "Zasada dotyczy";
                case "Condition":
                    return "Warunek";
                case "Expression":
                    return "Wyrażenie";
                // The brackets belong to the key itself, so "[Choose one]" is matched only with
                // them, and the returned "[Wybierz jeden]" keeps a matching pair.
                case "[Choose one]":
                    return "[Wybierz jeden]";
                // Only the wording outside the brackets is translated here. "[Wartość1]" and
                // "[Wartość2]" are display text in the returned label.
                case "equals to [Value1]":
                    return "równy [Wartość1]";
                case "is not equal to [Value1]":
                    return "nie jest równy [Wartość1]";
                case "starts with [Value1]":
                    return "zaczyna się na [Wartość1]";
                case "ends with [Value1]":
                    return "kończy się na [Wartość1]";
                case "contains [Value1]":
                    return "zawiera [Wartość1]";
                case "does not contain [Value1]":
                    return "nie zawiera [Wartość1]";
                case "is greater than [Value1]":
                    return "jest wieksze niż [Wartość1]";
                case "is greater than or equal [Value1]":
                    return "jest większe lub równe [Wartość1]";
                case "is less than [Value1]":
                    return "jest mniejsze niż [Wartość1]";
                case "is less than or equal to [Value1]":
                    return "jet mniejsze lub równe [Wartość1]";
                case "is between [Value1] and [Value2]":
                    return "jest między [Wartość1] i [Wartość2]";
                // This key is matched exactly as written, with [Value1] twice. The returned text
                // still names both values.
                case "is not between [Value1] and [Value1]":
                    return "nie jest między [Wartość1] i [Wartość2]";
                // "Format" is spelled the same in both languages and is returned as is. The case
                // is still kept so that this label does not get the empty fallback.
                case RadGridStringId.ConditionalFormattingLblFormat:
                    return "Format";
                case RadGridStringId.ConditionalFormattingBtnExpression:
                    return "Edytor wyrażeń";
                case RadGridStringId.ConditionalFormattingTextBoxExpression:
                    return "Wyrażenia";
                case RadGridStringId.ConditionalFormattingPropertyGridCaseSensitive:
                    // Property grid names are written without spaces, in the style of property
                    // identifiers. The descriptions that follow show as help text for these names.
                    return "WielkośćLiter";
                // Each name in this run has a matching id ending in "Description" below, eight
                // names and eight descriptions in all. A property name added here without its
                // description case would leave that help text as "".
                case RadGridStringId.ConditionalFormattingPropertyGridCellBackColor:
                    return "KolorTłaKomórek";
                case RadGridStringId.ConditionalFormattingPropertyGridCellForeColor:
                    return "PrzedniKolorKomórek";
                case RadGridStringId.ConditionalFormattingPropertyGridEnabled:
                    return "Dostępne";
                case RadGridStringId.ConditionalFormattingPropertyGridRowBackColor:
                    return "KolorTłaWierszy";
                case RadGridStringId.ConditionalFormattingPropertyGridRowForeColor:
                    return "PrzedniKolorWierszy";
                case RadGridStringId.ConditionalFormattingPropertyGridRowTextAlignment:
                    return "WyrównanieTekstuWierszy";
                case RadGridStringId.ConditionalFormattingPropertyGridTextAlignment:
                    return "WyrównanieTekstu";
                case RadGridStringId.ConditionalFormattingPropertyGridCaseSensitiveDescription:
                    return "Określa, czy porównanie wielkość liter będzie podczas oceny wartości ciągów.";
                case RadGridStringId.ConditionalFormattingPropertyGridCellBackColorDescription:
                    return "Wprowadz kolor tła który bedzie używany dla komórki.";
                case RadGridStringId.ConditionalFormattingPropertyGridCellForeColorDescription:
                    return "Wprowadz pierwszoplanowy kolor który będzie uzywany dla komórki.";
                case RadGridStringId.ConditionalFormattingPropertyGridEnabledDescription:
                    return "Określa, czy stan jest włączona (mogą być oceniane i stosowane).";
                case RadGridStringId.ConditionalFormattingPropertyGridRowBackColorDescription:
                    return "Wprowadz kolor tła który bedzie używany dla całego wiersza.";
                case RadGridStringId.ConditionalFormattingPropertyGridRowForeColorDescription:
                    return "Wprowadz pierwszoplanowy kolor który będzie uzywany dla całego wiersza.";
                // "ZatwierdzDlaWiersza" in this description is plain text inside the literal, not
                // a lookup of another entry, so renaming a property above does not update it.
                case RadGridStringId.ConditionalFormattingPropertyGridRowTextAlignmentDescription:
                    return "Wprowadź ustawienie do wykorzystania dla wartości komórek, gdy ZatwierdzDlaWiersza jest prawdą.";
                case RadGridStringId.ConditionalFormattingPropertyGridTextAlignmentDescription:
                    return "Wprowadzić wyrównanie które będzie stosowane dla wartości komórkowych.";
                // ColumnChooserFormCaption returns the same "Wybór kolumn" as
                // ColumnChooserMenuItem, so the menu entry and the window title read alike, but
                // only as long as both literals are kept equal by hand.
                case RadGridStringId.ColumnChooserFormCaption:
                    return "Wybór kolumn";
                case RadGridStringId.ColumnChooserFormMessage:
                    // The two \n escapes split the message over three lines: the text before the
                    // first \n, then "aby usunac ja", then "z biezacego widoku.".
                    return "Przeciagnij tu z tabeli naglówek kolumny" +
                        "\naby usunac ja" +
                        "\nz biezacego widoku.";
                // GroupingPanelDefaultMessage is a whole sentence ending in a full stop, while
                // GroupingPanelHeader ends in a colon, and both are fixed literals with no
                // placeholder.
                case RadGridStringId.GroupingPanelDefaultMessage:
                    return "Przeciągnij kolumne tutaj aby na jej podstawie grupować.";
                case RadGridStringId.GroupingPanelHeader:
                    return "Grupuj:";
                // The two paging labels are returned separately, one per id, and neither contains
                // a placeholder for a page number.
                case RadGridStringId.PagingPanelPagesLabel:
                    return "Strona";
                case RadGridStringId.PagingPanelOfPagesLabel:
                    return "of";
                // NoDataText is one fixed sentence with no placeholder, returned the same way each
                // time it is asked for.
                case RadGridStringId.NoDataText:
                    return "Brak danych do wyświetlenia";
                // The composite filter form's error caption and its message are two ids, so the
                // caption "Błąd filtrowania" and the message text can be changed independently.
                case RadGridStringId.CompositeFilterFormErrorCaption:
                    return "Błąd filtrowania";
                case RadGridStringId.CompositeFilterFormInvalidFilter:
                    return "Kompozyt deskrypcji nie jest poprawny.";
                // ExpressionFormTitle returns the same "Edytor wyrażeń" as
                // ConditionalFormattingBtnExpression above, and the two are separate keys. The
                // expression editor texts that start here run to the end of the switch.
                case RadGridStringId.ExpressionMenuItem:
                    return "Wyrażenie";
                case RadGridStringId.ExpressionFormTitle:
                    return "Edytor wyrażeń";
                case RadGridStringId.ExpressionFormFunctions:
                    return "Funkcje";
                case RadGridStringId.ExpressionFormFunctionsText:
                    return "Tekst";
                case RadGridStringId.ExpressionFormFunctionsAggregate:
                    return "Grupowe";
                case RadGridStringId.ExpressionFormFunctionsDateTime:
                    return "Data-Czas";
                case RadGridStringId.ExpressionFormFunctionsLogical:
                    return "Logiczne";
                case RadGridStringId.ExpressionFormFunctionsMath:
                    return "Metematyczne";
                case RadGridStringId.ExpressionFormFunctionsOther:
                    return "Inne";
                case RadGridStringId.ExpressionFormOperators:
                    return "Operatory";
                case RadGridStringId.ExpressionFormConstants:
                    return "Stałe";
                case RadGridStringId.ExpressionFormFields:
                    return "Pola";
                case RadGridStringId.ExpressionFormDescription:
                    return "Deskrypcja";
                case RadGridStringId.ExpressionFormResultPreview:
                    return "Podgląd wyniku";
                // The tooltip ids from here to ExpressionFormTooltipNot give one text per
                // operator. "Plus", "Minus" and "Modulo" are returned as the same word in both
                // languages.
                case RadGridStringId.ExpressionFormTooltipPlus:
                    return "Plus";
                case RadGridStringId.ExpressionFormTooltipMinus:
                    return "Minus";
                case RadGridStringId.ExpressionFormTooltipMultiply:
                    return "Pomnóż";
                case RadGridStringId.ExpressionFormTooltipDivide:
                    return "Podzielić";
                case RadGridStringId.ExpressionFormTooltipModulo:
                    return "Modulo";
                case RadGridStringId.ExpressionFormTooltipEqual:
                    return "Równy";
                case RadGridStringId.ExpressionFormTooltipNotEqual:
                    return "Nie równy";
                case RadGridStringId.ExpressionFormTooltipLess:
                    return "Mniejszy";
                case RadGridStringId.ExpressionFormTooltipLessOrEqual:
                    return "Mniejszy lub równy";
                case RadGridStringId.ExpressionFormTooltipGreaterOrEqual:
                    return "Większy lub równy";
                case RadGridStringId.ExpressionFormTooltipGreater:
                    return "Większy";
                // The \" escapes put real double quotes into the text, so this tooltip reads
                // Logiczny "AND", with the quoted keyword left as it is.
                case RadGridStringId.ExpressionFormTooltipAnd:
                    return "Logiczny \"AND\"";
                case RadGridStringId.ExpressionFormTooltipOr:
                    return "Logiczny \"OR\"";
                case RadGridStringId.ExpressionFormTooltipNot:
                    return "Logiczny \"NOT\"";
                case RadGridStringId.ExpressionFormAndButton:
                    // An empty string here leaves these operator buttons with no caption, and it
                    // is the same result a missing case would give.
                    return "";
                case RadGridStringId.ExpressionFormOrButton:
                    return "";
                case RadGridStringId.ExpressionFormNotButton:
                    return "";
                // After these last two buttons the switch ends, and an id that reached none of the
                // cases above goes on to the final return.
                case RadGridStringId.ExpressionFormOKButton:
                    return "OK";
                case RadGridStringId.ExpressionFormCancelButton:
                    return "Anuluj";
            }

            // This is the fallback for every id not listed above, so grid texts without a case are
            // blank rather than English.
            return "";
        }
    }
}
