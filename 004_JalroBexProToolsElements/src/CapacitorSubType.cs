/*
 * Pairs a name with a byte ID. The ID holds 0 to 255, so every CapacitorSubTypes value from 1 to 7
 * fits.
 */
namespace JalroBex.ProTools.Elements
{
    public class CapacitorSubType
    {
        public CapacitorSubType()
        { 
        
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private byte _ID;
        public byte ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
