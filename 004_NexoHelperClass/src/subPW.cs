namespace NexoHelperClass
{
    /// <summary>
    /// ID and name pair with public setters, unlike subCecha.
    /// </summary>
    public class subPW
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }

        public subPW()
        { }

        public subPW(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }

    }
}
