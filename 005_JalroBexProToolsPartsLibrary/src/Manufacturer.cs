/*
 * Holds one manufacturer's details as plain read/write properties over private fields, with no
 * checks or derived values.
 */
namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Lookup record for a part maker, one row of a library's Manufacturers table.
    /// </summary>
    public class Manufacturer
    {
        private string _Name;
        /// <summary>
        /// ID stays zero and each string stays null until a caller sets it, and nothing here checks
        /// their format.
        /// </summary>
        private int _ID;
        private string _WebPage;
        private string _Phone;
        private string _Email;

        /// <summary>
        /// The empty constructor sets no field, so callers fill the record through the setters.
        /// </summary>
        public Manufacturer()
        {

        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string WebPage
        {
            get { return _WebPage; }
            set { _WebPage = value; }
        }

        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
    }
}
