using System;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Determines placement of components and properties of components once they are placed in a design.
    /// </summary>
    [Serializable()]

    public class Socket:ICloneable
    {
        private int _position;
        private Element _component;
        private double _ValueDerated;
        private ElementSpecification _target;
        private ElementCalculation _actualCalulatedWithVinNom;
        private ElementCalculation _actualCalulatedWithVinMax;
        private ElementCalculation _actualCalulatedWithVinMin;
        private ElementCalculation _worstCaseRMS;

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }
        public Element Component
        {
            get { return _component; }
            set { _component = value; }
        }


        public double ValueDerated
        {
            get { return _ValueDerated; }
            // Negative values are ignored without error, so the old value is kept.
            set
            { if (value >= 0.0)
                    _ValueDerated = value;
            }
        }
        public ElementSpecification Target
        {
            get { return _target; }
            set { _target = value; }
        }
        public ElementCalculation ActualCalulatedWithVinNom
        {
            get { return _actualCalulatedWithVinNom; }
            set { _actualCalulatedWithVinNom = value; }
        }
        public ElementCalculation ActualCalulatedWithVinMax
        {
            get { return _actualCalulatedWithVinMax; }
            set { _actualCalulatedWithVinMax = value; }
        }
        public ElementCalculation ActualCalulatedWithVinMin
        {
            get { return _actualCalulatedWithVinMin; }
            set { _actualCalulatedWithVinMin = value; }
        }

       public ElementCalculation WorstCaseRMS
        {
            get { return _worstCaseRMS; }
            set { _worstCaseRMS = value; }
        }


        /// <summary>
        /// The component starts null, so callers must check it with isComponentNull before use.
        /// </summary>
        public Socket()
        {

            _target = new ElementSpecification();

            _actualCalulatedWithVinMin = new ElementCalculation();
            _actualCalulatedWithVinMax = new ElementCalculation();
            _actualCalulatedWithVinNom = new ElementCalculation();
            _position = 0;
            _worstCaseRMS = new ElementCalculation();
        }
        /// <summary>
        /// Determine if component is Null
        /// </summary>
        /// <returns>true if Component is equal to Null</returns>
        public bool isComponentNull()
        {
            if (Component == null)
                return true;
            return false;
        }
        /// <summary>
        /// Determine if component is empty
        /// </summary>
        /// <returns></returns>
        public bool isComponentEmptyComponent()
        {
            if (isComponentNull() == false && Component.isEmpty() == true)
                return true;
            return false;
        }
        /// <summary>
        /// Determin if Component is Null or Empty
        /// </summary>
        /// <returns></returns>
        public bool isComponentNullOrEmpty()
        {
            if ((isComponentNull() == true || isComponentEmptyComponent() == true))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Constuctor ensures position is positive
        /// </summary>
        /// <param name="Position"></param>
        public Socket(int Position)
        {
            // A negative position leaves every field null, including Target and the calculation
            // objects.
            if (Position >= 0)
            {
                _target = new ElementSpecification();

                _actualCalulatedWithVinMin = new ElementCalculation();
                _actualCalulatedWithVinMax = new ElementCalculation();
                _actualCalulatedWithVinNom = new ElementCalculation();
                _position = Position;
                _worstCaseRMS = new ElementCalculation();
            }
        }

        /// <summary>
        /// call class capacitor function to calcuate derating factor on ceramic capacitors
        /// </summary>
        /// <param name="DCBiasVoltage"></param>
        public void SetCeramicCapDerating(double DCBiasVoltage)
        { 
            
            // Does nothing when the socket holds no component.
            if (_component != null)
            { 
                // Only ceramic and virtual capacitors get a DC-bias derated value. Other
                // capacitors use their nominal value, and other elements leave ValueDerated
                // unchanged.
                if(((_component.ElementType == Enumerations.ElementTypes.CapCeramic )|| 
                (_component.ElementType ==SwitcherPro.BusinessLayer.Enumerations.ElementTypes.VirtualCapacitor)))
                {
                    double _derating=0.0;
                    // A negative derated result is dropped by the ValueDerated setter, but the
                    // tooltip still shows it.
                    _derating = ((Capacitor)_component).ValueDerated(DCBiasVoltage);
                    ValueDerated = _derating;
                    ((Capacitor)_component).ToolTip_HTML_UpdateEffectiveValue(_derating);

                }
                else if(_component is Capacitor)
                    ValueDerated = ((Capacitor)_component).Value;
            }
        
        }
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// This method can be used to create clones of the Component object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: the clone shares Component, Target and every calculation object with
            // this socket.
            Socket theClonedSocket=this.MemberwiseClone() as Socket;
            return theClonedSocket;
        }
        /// <summary>
        /// Creates a new object that is a copy of the current instance, with a cloned Component
        /// placed at the given position and carrying the given reference name.
        /// </summary>
        /// <param name="position">defines the x-axis (horizontal) placement on the schematic</param>
        /// <param name="name">defines the component reference Name</param>
        /// <returns></returns>
        public object Clone(int position, string name)
        {
            // This new Socket is replaced on the next line by the memberwise copy.
            Socket soc = new Socket();

            // copy the new Convertor object
            soc = (Socket)(this.MemberwiseClone());
            // Only Component is deep-copied, and this throws if Component is null. Target and the
            // calculations stay shared with the source.
            soc.Component = (Element)Component.Clone();
            soc.Position = position;
            // Renames only the cloned component; the source keeps its RefDes.
            soc.Component.RefDes = name;


            return soc;


        }
 

    }
}
