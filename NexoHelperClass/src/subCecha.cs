/*
 * ID and name pair settable only by its constructor; the parameterless one leaves 0 and null.
 */
namespace NexoHelperClass
{
  public  class subCecha
    {
        public int ID { get; private set; }
        public string Nazwa { get; private set; }

        public subCecha()
        { }

        public subCecha(int id, string nazwa) {
            ID = id;
            Nazwa = nazwa;
        }
    }
}
