/*
 * Pairs a byte ID from 0 to 255 with a name. Package and IElement carry the same pair as
 * MountTypeID and MountTypeName.
 */
namespace JalroBex.ProTools.Elements
{
    public class MountType
    {
        private string _Name;
        private byte _ID;

        public MountType()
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
