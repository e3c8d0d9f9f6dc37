/*
 * Static helpers for Telerik WinForms controls. They fill list controls from a SQL query or an XML
 * string, add and remove items, check or select items by value or text, and turn list results and
 * grid contents into XML. Grid and pivot layouts can be saved to a string and loaded back. No
 * state is kept between calls, so each method works only on the control it is given; the selection
 * helpers search the items already present, so a list must be filled before its items can be
 * checked or selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;


using Telerik;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Export;

namespace PomocneRad
{
    public class PomocneCheckedDropDownList
    {
        /// <summary>
        /// Clears the list, then adds one item per row the query returns, taking Value and Text
        /// from the named columns through SqlDataHelper. The connection must already be open for
        /// ExecuteReader, and any query error leaves the method with the list already cleared.
        /// </summary>
        public static void ZasilKontrolke(ref RadCheckedDropDownList Lista, SqlConnection myConn, string sSQL, string sValue = "Value", string sName = "Name")
        {
            if (Lista.Items.Count > 0)
                Lista.Items.Clear();

            RadCheckedListDataItem item = null;
            using (SqlCommand Komenda = new SqlCommand(sSQL, myConn))
            {
                using (IDataReader oRes = Komenda.ExecuteReader())
                {
                    while (oRes.Read())
                    {
                        item = new RadCheckedListDataItem();
                        item.Value = SqlDataHelper.GetString(oRes, sValue);
                        item.Text = SqlDataHelper.GetString(oRes, sName);
                        Lista.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one item with an int value at the end of the list; unlike the string overload,
        /// exceptions are not caught here.
        /// </summary>
        public static void DodajElement(ref RadCheckedDropDownList Lista, int iValue, string sName, bool bChecked = false)
        {
            RadCheckedListDataItem item = null;
            item = new RadCheckedListDataItem();
            item.Value = iValue;
            item.Text = sName;
            item.Checked = bChecked;

            Lista.Items.Add(item);
        }

        public static void DodajElement(ref RadCheckedDropDownList Lista, string sValue, string sName, bool bChecked = false)
        {
            try
            {
                RadCheckedListDataItem item = null;
                item = new RadCheckedListDataItem();
                item.Value = sValue;
                item.Text = sName;
                item.Checked = bChecked;

                Lista.Items.Add(item);
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Removes the item at position iWybrany; an index outside the list throws inside the try
        /// and nothing is removed.
        /// </summary>
        public static void UsunElement(ref RadCheckedDropDownList Lista, int iWybrany)
        {
            #region test
            try
            {
                Lista.Items.Remove(Lista.Items[iWybrany]);
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Checks every item whose value converts to one of iValues; items already checked stay
        /// checked. A value that does not convert to int throws inside the query and the empty
        /// catch stops the whole call before any item is checked.
        /// </summary>
        public static void UstawWybrane(ref RadCheckedDropDownList Lista, int[] iValues)
        {
            try
            {
                var badanie = from Pozycja in Lista.Items
                              where iValues.Contains(Convert.ToInt32(Pozycja.Value))
                              select (RadCheckedListDataItem)Pozycja;

                badanie.ToList().ForEach(z => z.Checked = true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Matching is on the value's text, so an int value 5 matches "5". Because ToList runs the
        /// whole query before any item is changed, a null value makes ToString throw, and the catch
        /// then leaves every item unchecked.
        /// </summary>
        public static void UstawWybrane(ref RadCheckedDropDownList Lista, string[] sValues)
        {
            try
            {
                var badanie = from Pozycja in Lista.Items
                              where sValues.Contains(Pozycja.Value.ToString())
                              select (RadCheckedListDataItem)Pozycja;

                badanie.ToList().ForEach(z => z.Checked = true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks every item whose value converts to iValue, not just the first. A value that does
        /// not convert to int stops the query, so no item is checked.
        /// </summary>
        public static void UstawWybrany(ref RadCheckedDropDownList Lista, int iValue)
        {
            try
            {
                var badanie = from Pozycja in Lista.Items
                              where Convert.ToInt32(Pozycja.Value) == iValue
                              select (RadCheckedListDataItem)Pozycja;

                badanie.ToList().ForEach(z => z.Checked = true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares the value's text for exact equality, checking all items that match; items
        /// already checked stay checked.
        /// </summary>
        public static void UstawWybrany(ref RadCheckedDropDownList Lista, string sTekst)
        {
            try
            {
                var badanie = from Pozycja in Lista.Items
                              where Pozycja.Value.ToString() == sTekst
                              select (RadCheckedListDataItem)Pozycja;

                badanie.ToList().ForEach(z => z.Checked = true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the value-based overload, but compares the displayed Text instead of the Value.
        /// </summary>
        public static void UstawWybranyT(ref RadCheckedDropDownList Lista, string sTekst)
        {
            try
            {
                var badanie = from Pozycja in Lista.Items
                              where Pozycja.Text == sTekst
                              select (RadCheckedListDataItem)Pozycja;

                badanie.ToList().ForEach(z => z.Checked = true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// With bPelny set, only exact text matches are checked; otherwise any item whose text
        /// contains sTekst is checked, so an empty sTekst checks every item.
        /// </summary>
        public static void UstawWybranyTekst(ref RadCheckedDropDownList Lista, string sTekst, bool bPelny = false)
        {
            if (bPelny)
            {
                UstawWybranyT(ref Lista, sTekst);
            }
            else
            {
                try
                {
                    var badanie = from Pozycja in Lista.Items
                                  where Pozycja.Text.Contains(sTekst)
                                  select (RadCheckedListDataItem)Pozycja;

                    badanie.ToList().ForEach(z => z.Checked = true);
                }
                catch
                {
                }
            }
        }
    }

    public class PomocneDropDownList
    {
        /// <summary>
        /// Same as PomocneCheckedDropDownList.ZasilKontrolke, including the cleared list and the
        /// exceptions that propagate on failure.
        /// </summary>
        public static void ZasilKontrolke(ref RadCheckedDropDownList Lista, SqlConnection myConn, string sSQL, string sValue = "Value", string sName = "Name")
        {
            if (Lista.Items.Count > 0)
                Lista.Items.Clear();

            RadCheckedListDataItem item = null;
            using (SqlCommand Komenda = new SqlCommand(sSQL, myConn))
            {
                using (IDataReader oRes = Komenda.ExecuteReader())
                {
                    while (oRes.Read())
                    {
                        item = new RadCheckedListDataItem();
                        item.Value = SqlDataHelper.GetString(oRes, sValue);
                        item.Text = SqlDataHelper.GetString(oRes, sName);
                        Lista.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the checked-list version, errors here are swallowed. A query that fails after
        /// some rows leaves the list partly filled, and one that fails at once leaves it empty.
        /// </summary>
        public static void ZasilKontrolke(ref RadDropDownList Lista, SqlConnection myConn, string sSQL, string sValue = "Value", string sName = "Name")
        {
            try
            {
                if (Lista.Items.Count > 0)
                    Lista.Items.Clear();

                RadListDataItem item = null;
                using (SqlCommand Komenda = new SqlCommand(sSQL, myConn))
                {
                    using (IDataReader oRes = Komenda.ExecuteReader())
                    {
                        while (oRes.Read())
                        {
                            item = new RadListDataItem();
                            item.Value = SqlDataHelper.GetString(oRes, sValue);
                            item.Text = SqlDataHelper.GetString(oRes, sName);
                            Lista.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
            }
            finally
            {
            }
        }

        public static void DodajElement(ref RadDropDownList Lista, int iValue, string sName)
        {
            RadListDataItem item = null;
            item = new RadListDataItem();
            item.Value = iValue;
            item.Text = sName;

            Lista.Items.Add(item);
        }

        /// <summary>
        /// Any exception while adding is swallowed, so the caller cannot tell whether the item was
        /// added.
        /// </summary>
        public static void DodajElement(ref RadDropDownList Lista, string sValue, string sName)
        {
            try
            {
                RadListDataItem item = null;
                item = new RadListDataItem();
                item.Value = sValue;
                item.Text = sName;

                Lista.Items.Add(item);
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the list without the item at iWybrany by copying the others into a scratch
        /// control and back. Only Value and Text survive the copy. With items A, B, C and iWybrany
        /// 1, the list ends as A, C; an index outside 0..Count-1 leaves the same items in place.
        /// </summary>
        public static void UsunElement(ref RadDropDownList Lista, int iWybrany)
        {
            RadDropDownList tmpLista = new RadDropDownList();
            RadListDataItem item = null;
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (i != iWybrany)
                {
                    item = new RadListDataItem();
                    item.Value = Lista.Items[i].Value;
                    item.Text = Lista.Items[i].Text;
                    tmpLista.Items.Add(item);
                }
            }

            Lista.Items.Clear();

            for (int i = 0; i < tmpLista.Items.Count; i++)
            {
                item = new RadListDataItem();
                item.Value = tmpLista.Items[i].Value;
                item.Text = tmpLista.Items[i].Text;
                Lista.Items.Add(item);
            }
        }

        /// <summary>
        /// Selects the first item whose value converts to iValue and stops there. A value that does
        /// not convert to int throws out of the method, and a null value converts to 0.
        /// </summary>
        public static void UstawWybrany(ref RadDropDownList Lista, int iValue)
        {
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (Convert.ToInt32(Lista.Items[i].Value) == iValue)
                {
                    Lista.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Compares each value's string form with sTekst and selects the first match; with no match
        /// the selection is left as it was.
        /// </summary>
        public static void UstawWybrany(ref RadDropDownList Lista, string sTekst)
        {
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (Convert.ToString(Lista.Items[i].Value) == sTekst)
                {
                    Lista.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Selects the first item whose displayed Text equals sTekst exactly.
        /// </summary>
        public static void UstawWybranyT(ref RadDropDownList Lista, string sTekst)
        {
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (Convert.ToString(Lista.Items[i].Text) == sTekst)
                {
                    Lista.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// bPelny chooses exact comparison or containment; either way the first matching item is
        /// selected. With an empty sTekst and bPelny false, the first item is selected.
        /// </summary>
        public static void UstawWybranyTekst(ref RadDropDownList Lista, string sTekst, bool bPelny = false)
        {
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (bPelny)
                {
                    if (Convert.ToString(Lista.Items[i].Text) == sTekst)
                    {
                        Lista.SelectedIndex = i;
                        return;
                    }
                }
                else
                {
                    if (Convert.ToString(Lista.Items[i].Text).Contains(sTekst))
                    {
                        Lista.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the format written by DajXML by plain string search rather than an XML parser.
        /// Each Wynik text becomes an item, and values are numbered 1, 2, 3 in order; the Poz
        /// values in the string are not read back.
        /// </summary>
        public static void ZasilKontrolkeZXML(ref RadDropDownList Lista, string sWynikiXML)
        {
            Lista.Items.Clear();
            if (sWynikiXML.Length > 0)
            {
                string sWyniki = sWynikiXML;
                RadListDataItem item = null;
                int i = 1;
                while (sWyniki.Length > 0)
                {
                    // For DajXML output, the first "<Poz>" sits after "<Badania><Badanie>", and
                    // each later one after "<Badanie>", so a found tag is never at index 0. When
                    // only "</Badania>" is left, IndexOf returns -1 and the loop ends.
                    int iStart = sWyniki.IndexOf("<Poz>");
                    if (iStart > 0)
                    {
                        int iWynikStart = sWyniki.IndexOf("<Wynik>");
                        int iWynikEnd = sWyniki.IndexOf("</Wynik>");
                        // Skips the seven characters of "<Wynik>" to take only the text between
                        // the tags; with "<Wynik>12</Wynik>" at 0, this is Substring(7, 2), giving
                        // "12".
                        string sWynik = sWyniki.Substring(iWynikStart + 7, iWynikEnd - iWynikStart - 7);

                        item = new RadListDataItem();
                        item.Value = i;
                        item.Text = sWynik;

                        Lista.Items.Add(item);
                        i++;

                        // Eighteen is the length of "</Wynik></Badanie>", so the remainder starts
                        // at the next "<Badanie>" or at the closing root tag.
                        sWyniki = sWyniki.Substring(iWynikEnd + 18);
                    }
                    else
                    {
                        sWyniki = "";
                    }
                }
            }
        }

        /// <summary>
        /// Writes each item as a Badanie element under a Badania root, with Poz holding the item's
        /// Value and Wynik its Text as a decimal. Items whose text does not parse as a decimal are
        /// left out, and an empty list gives "&lt;Badania&gt;&lt;/Badania&gt;".
        /// </summary>
        public static string DajXML(ref RadDropDownList ListaWyniki)
        {
            string sWyniki;
            sWyniki = "<Badania>";
            if (ListaWyniki.Items.Count > 0)
            {
                for (int i = 0; i < ListaWyniki.Items.Count; i++)
                {
                    decimal dWynik = 0;
                    if (decimal.TryParse(ListaWyniki.Items[i].Text.ToString(), out dWynik))
                    {
                        // The existing string is placed first in the format, so each new element
                        // is appended after the ones already written, keeping list order.
                        sWyniki = string.Format("{2}<Badanie><Poz>{0}</Poz><Wynik>{1}</Wynik></Badanie>",
                                                    ListaWyniki.Items[i].Value,
                                                    dWynik,
                                                    sWyniki);
                    }
                }
            }
            sWyniki += "</Badania>";

            return sWyniki;
        }
    }

    public class PomocneGridView
    {
        /// <summary>
        /// Loads a layout string such as one made by DajUstawieniaGrida, turning it into UTF-8
        /// bytes for LoadLayout.
        /// </summary>
        public static void WczytajUstawieniaGrida(ref RadGridView gv, string sUstawienia)
        {
            MemoryStream oStream = new MemoryStream(Encoding.UTF8.GetBytes(sUstawienia));
            gv.LoadLayout(oStream);
        }

        /// <summary>
        /// Saves the grid layout into memory and reads it back as UTF-8 text, which
        /// WczytajUstawieniaGrida can later restore.
        /// </summary>
        public static string DajUstawieniaGrida(ref RadGridView gv)
        {
            string sUstawienia = "";
            MemoryStream saveStream = new MemoryStream();
            gv.SaveLayout(saveStream);
            // SaveLayout leaves the stream at its end; without rewinding, ReadToEnd would read
            // nothing and return an empty string.
            saveStream.Position = 0;

            using (StreamReader reader = new StreamReader(saveStream, Encoding.UTF8))
            {
                sUstawienia = reader.ReadToEnd();
            }

            return sUstawienia;
        }

        /// <summary>
        /// Builds XML with column names as element names and cell values escaped; a column name
        /// that is not a valid XML name gives invalid XML. With no rows it returns an empty
        /// string, not an empty root.
        /// </summary>
        public static string DajXMLDlaGV(ref RadGridView gv, string sRoot = "Rows", string sElement = "Row")
        {
            StringBuilder sb = new StringBuilder();
            if (gv.RowCount > 0)
            {
                sb.AppendLine(string.Format("<{0}>", sRoot));
                for (int i = 0; i < gv.RowCount; i++)
                {
                    sb.AppendLine(string.Format("<{0}>", sElement));
                    for (int j = 0; j < gv.ColumnCount; j++)
                    {
                        // Convert.ToString turns a null cell into an empty string, so such a cell
                        // gives an empty element. Escape replaces characters such as < and & so
                        // cell text cannot break the markup.
                        sb.Append(string.Format("<{0}>{1}</{0}>", gv.Columns[j].Name, System.Security.SecurityElement.Escape(Convert.ToString(gv.Rows[i].Cells[j].Value))));
                    }
                    sb.AppendLine(string.Format("</{0}>", sElement));
                }

                sb.AppendLine(string.Format("</{0}>", sRoot));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Loads the XML into a DataSet by way of a temporary file named from the current tick
        /// count and binds the first table to the grid. Parse errors are swallowed and the grid
        /// keeps its old data source; the temporary file is deleted afterwards.
        /// </summary>
        public static void ZasilGVZXML(ref RadGridView gv, string sXML)
        {
            if (sXML.Length > 0)
            {
                DataSet ds = new DataSet();

                // create temp file             
                String sFile = string.Format("{0}{1}", System.IO.Path.GetTempPath(), DateTime.Now.Ticks);
                XmlDocument xml = new XmlDocument();
                // With no resolver, the document does not fetch external resources while loading.
                xml.XmlResolver = null;
                try
                {
                    xml.LoadXml(sXML);
                    xml.PreserveWhitespace = true;
                    xml.Save(sFile);

                    // load as simple XML data file
                    ds.ReadXml(sFile);
                    if (ds.Tables.Count > 0)
                    {
                        gv.DataSource = ds.Tables[0];
                    }
                }
                catch (Exception E)
                {
                }
                finally
                {
                    // Runs even when LoadXml failed before the file was written; File.Delete does
                    // not throw when the file does not exist.
                    File.Delete(sFile);
                }
            }
        }
    }

    public class PomocnePivotGrid
    {
        /// <summary>
        /// Restores a pivot grid layout from a string, the same way the RadGridView helper does.
        /// </summary>
        public static void WczytajUstawieniaGrida(ref RadPivotGrid gv, string sUstawienia)
        {
            MemoryStream oStream = new MemoryStream(Encoding.UTF8.GetBytes(sUstawienia));
            gv.LoadLayout(oStream);
        }

        /// <summary>
        /// Saves the pivot layout to a string and rewinds the stream before reading, as in the
        /// RadGridView version.
        /// </summary>
        public static string DajUstawieniaGrida(ref RadPivotGrid gv)
        {
            string sUstawienia = "";
            MemoryStream saveStream = new MemoryStream();
            gv.SaveLayout(saveStream);
            saveStream.Position = 0;

            using (StreamReader reader = new StreamReader(saveStream, Encoding.UTF8))
            {
                sUstawienia = reader.ReadToEnd();
            }

            return sUstawienia;
        }
    }

    public class PomocneTreeView
    {
    }
}
