using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {

        #region BasePart Methods

        /// <summary>
        /// Selects a resistor for this ROLE according to the level of tolerance passed in.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="theRole"></param>
        /// <param name="ResValue"></param>
        /// <param name="ResWattage"></param>
        /// <param name="ResTol"></param>
        /// <returns></returns>
        public OperationResult SelectStandardValueVirtualResistorForRole(int ChannelNum, ElementRoles theRole, double ResValue, double ResWattage, ToleranceSpecifications ResTol)
        {
            // The default result is replaced by the selection result before it is read.
            OperationResult result = new OperationResult();
            Resistor resistorForRole;

            // Find the standard resistor value for calculated resValue
            double resStandardValue = DesignCalculations.FindStandardValueResistor(ResValue, StandardValueOptions.FindClosest);

            // make 1/16 W the smallest allowable wattage.
            if (ResWattage < Resistor.SixteenthWatt)
                ResWattage = Resistor.SixteenthWatt;

            // Find a Resistor with this resistance and at this wattage. The resistor will have tolerance based on caller.
            result = DesignEngine._SelectVirtualResistor(resStandardValue, ResWattage, ResTol, out resistorForRole);
            // On failure the socket is emptied rather than left holding an earlier resistor, and
            // the selection's own failure message goes back to the caller.
            if (!result.Success)
            {
                // we only failed because we could not find a resistor at or above this Wattage, do NOT use that resistor.
                // setting it to empty will cause the design to report the error and fail gracefully, instead of crash!
                SelectEmptyResitorForRole(ChannelNum, theRole);

                return result;
            }
            // Reached only when a virtual resistor was found at the standard value and the raised
            // wattage.
            OperationResult resUpdateResistor = this.UpdateElementByRole(ChannelNum, theRole, resistorForRole);
            if (resUpdateResistor.Success)
            {
                // The success message is replaced; a failed update keeps its own message.
                resUpdateResistor.UserMessage = "update succeeded.";
            }
            return resUpdateResistor;
        }
        #endregion

        /// <summary>
        /// Determines if this design will user CmtA,CmtB and CmtC block. The default is FALSE
        /// If the design uses CMT blocks, as in the PT_Forward, they shoud overload this and set to TRUE.
        /// </summary>
        public virtual bool UseCmtBlocks
        {
            get { return false; }
        }


        /// <summary>
        /// Flag which allows designs to use Type-2 and Type3 compensation calculations and switch automatically under certain conditions.
        /// The desing overloads this property to change the access modifier to RETURN true. GET is default, set is not permitted. The FALSE value
        /// causes the design to stick to one (or whatever is selected by default)
        /// </summary>
        public virtual bool AllowAutoType2Type3CompSwitch
        {
            get { return false; }
        }

        #region Protected Methods

        /// <summary>
        /// Sets the socket target, not the component. A missing socket is ignored.
        /// </summary>
        public void SetResistorSocket(int channelNumber, ElementRoles role, double valueToSet, double wattageRating, ToleranceSpecifications tolerance, StandardValueOptions option)
        {
            Socket theSkt = Channels.getSocket(channelNumber, role);
            if (theSkt != null)
            {
                // A zero or negative value clears only ValueMax; tolerance and wattage keep their
                // old targets.
                if (valueToSet > 0)
                {
                    // The requested value is snapped to a standard resistor value using the given
                    // option, such as closest.
                    theSkt.Target.ValueMax = DesignCalculations.FindStandardValueResistor(valueToSet, option);
                    theSkt.Target.Tolerance = tolerance;
                    theSkt.Target.WattageMax = wattageRating;
                }
                else
                {
                    theSkt.Target.ValueMax = 0;
                }
            }
        }


        /// <summary>
        /// Update's the socket target for capacitor 
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="role"></param>
        /// <param name="valueToSet"></param>
        /// <param name="voltageRating"></param>
        /// <param name="tolerance"></param>
        /// <param name="option"></param>
        public void SetCapacitorSocket(int channelNumber, ElementRoles role, double valueToSet, double voltageRating, ToleranceSpecifications tolerance, StandardValueOptions option)
        {
            // Get the socket and check for NOT NULL before doing anything
            // Value is set only if it's greater than 0 
            Socket theSckt = Channels.getSocket(channelNumber, role);
            // A missing socket is ignored.
            if (theSckt != null)
            {
                // A zero or negative value clears only ValueMax; tolerance and voltage rating keep
                // their old targets.
                if (valueToSet > 0)
                {
                    // The requested value is snapped to a standard capacitor value using the given
                    // option.
                    theSckt.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(valueToSet, option);
                    theSckt.Target.Tolerance = tolerance;
                    theSckt.Target.VoltageRatingTarget = voltageRating;
                }
                else
                {
                    theSckt.Target.ValueMax = 0;
                }
            }
        }

        #endregion


        /// <summary>
        /// Answers if the duty cycle value is shown in the analysis.
        /// Returns true by default. Can be overridden.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShowDutyCycleValueInAnalysis()
        {
            return true;
        }

        /// <summary>
        /// Answers if the minimum on-time value is shown in the analysis.
        /// Returns true by default. Can be overridden.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShowOnTimeMinValueInAnalysis()
        {
            return true;
        }

    }
}
