namespace i_KurierDPD
{
    /// <summary>
    /// One entry of a list: its id and its display name.
    /// </summary>
    public class ListDef
    {
        public string sId;
        public string sNazwa;

        public ListDef(string sId, string sNazwa)
        {
            this.sId = sId;
            this.sNazwa = sNazwa;
        }
    }
}
