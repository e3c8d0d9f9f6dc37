/*
 * Holds an integer ID and a name, and compares instances by value: two are equal only when both ID
 * and Nazwa match.
 */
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

        public override bool Equals(object obj)
        {
            subPW inny = obj as subPW;
            return inny != null && ID == inny.ID && Nazwa == inny.Nazwa;
        }

        public override int GetHashCode()
        {
            // A null Nazwa hashes like an empty string, so hashing doesn't throw, and instances
            // that Equals treats as equal get the same hash.
            return ID.GetHashCode() ^ (Nazwa ?? "").GetHashCode();
        }

    }
}
