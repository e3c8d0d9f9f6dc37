/*
 * ID and name pair with public setters, so it stays editable after construction; defaults are 0
 * and null.
 */
namespace NexoHelperClass
{
    public class subNexoPoziomCenowy
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }

        public subNexoPoziomCenowy()
        { }

        public subNexoPoziomCenowy(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }

    }
}
