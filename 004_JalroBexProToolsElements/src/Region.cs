/*
 * Pairs a byte ID with a name. Package and IElement store the same pair as RegionID and
 * RegionName.
 */
namespace JalroBex.ProTools.Elements
{
    public class Region
    {
        private string _Name;
        private byte _ID;

        public Region()
        {

        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public byte ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
