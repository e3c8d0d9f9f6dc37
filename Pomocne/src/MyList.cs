/*
 * Holds an integer ID paired with an Opis string. Both values can be changed after construction.
 */
using System.Runtime.InteropServices;

namespace Pomocne
{
    [ComVisibleAttribute(false)]
    public class MyList
    {
        private int _ID;
        private string _Opis;

        public MyList(int id, string opis) { _ID = id; _Opis = opis; }

        public int ID { get { return _ID; } set { _ID = value; } }
        public string Opis { get { return _Opis; } set { _Opis = value; } }

    }
}
