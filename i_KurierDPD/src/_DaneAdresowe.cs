namespace i_KurierDPD
{
    /// <summary>
    /// Address data of a shipment's party, e.g. the sender edited in WysylajacyDPD.
    /// </summary>
    public class _DaneAdresowe
    {
        public string Company;
        public int FID;
        public string Address;
        public string PostalCode;
        public string City;
        public string CountryCode;
        public string Email;
        public string Contact;
        public string Phone;
    }
}
