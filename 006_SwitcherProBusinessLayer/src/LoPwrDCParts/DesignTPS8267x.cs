/*
 * Describes a module with a built-in inductor and internal compensation. It skips loop and
 * efficiency calculations, places a fixed 1 µH inductor in the inductor socket, and fills both
 * capacitor sockets with empty capacitor entries. Four parts sit in numbered positions. The
 * ElementPositions enum, the role switches and DefaultRefDes must stay in step, so that position 0
 * is controller U1, 1 is input high-frequency C1, 2 is output bulk C3 and 3 is input bulk C2.
 */
using System;
using System.Globalization;
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS8267x : DesignLoPwrDC
    {
        /// <summary>
        /// Indexed by position, so its order pairs with ElementPositions: position 2 is labelled C3
        /// and position 3 is labelled C2.
        /// </summary>
        private enum DefaultRefDes
        {
            U1,
            C1,
            C3,
            C2            
        }

        private enum ElementPositions
        {
            Controller,
            CapacitorInHighFreq,
            CapacitorOutBulk,
            CapacitorInBulk            
        }
        
        public DesignTPS8267x() 
            :base()
        {
            // Both the high-side and the low-side gate voltage are modelled as the input voltage,
            // each built with 0.0.
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);
        }

        /// <summary>
        /// Together with the two overrides below, this turns off the loop calculation, the
        /// efficiency calculation and the measured loop data display for this module.
        /// </summary>
        public override bool SkipLoopCalculations()
        {
            return true;
        }

        public override bool IsEfficiencyCalculated()
        {
            return false;
        }

        public override bool DisplayLoopMeasuredData()
        {
            return false;
        }

        /// <summary>
        /// Maps a role to its socket position, the inverse of GetRoleByPartPosition. channelNumber
        /// is not consulted, and any other role, the inductor included, returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
             int retVal = -1;
             switch (elementRole)
             {
                 case ElementRoles.Controller:
                    retVal = 0;
                    break;
                 case ElementRoles.CapacitorInHighFreq:
                    retVal = 1;
                    break;
                 case ElementRoles.CapacitorInBulk:
                    retVal = 3;
                    break;        
                case ElementRoles.CapacitorOutBulk:
                    retVal = 2;
                    break;            
                default:
                    retVal = -1;
                    break;         
             }      
             
             return retVal;
        }

        public override ElementRoles GetRoleByPartPosition(int position)
        {
            ElementPositions elementPos;
            ElementRoles retVal = ElementRoles.RoleNotDefined;

            // Negative positions return early. A position above 3 casts to an undefined enum value
            // and falls to the default case, which also gives RoleNotDefined.
            if (position < 0)
            {
                return retVal;
            }
            
            elementPos = (ElementPositions)position;            
            
            switch (elementPos)
            {
                case ElementPositions.CapacitorInHighFreq:
                    retVal = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    retVal = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.Controller:
                    retVal = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInBulk:
                    retVal = ElementRoles.CapacitorInBulk;
                    break;
                default:
                    retVal = ElementRoles.RoleNotDefined;
                    break;
            }
            return retVal;
        }

        public override string GetDefaultRefDesByPosition(int position)
        {
            // IsDefined guards the cast: position 2 gives "C3", while 4 or -1 gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), position))
            {
                return ((DefaultRefDes)position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            // Returns the four positions in value order, 0 to 3.
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override Boolean GetSocketReadOnlyInfoByPosition(int position)
        {
            Boolean retVal = false;

            // Only position 0, the controller, is read-only; any other value, defined or not,
            // gives false.
            ElementPositions pos = (ElementPositions)position;

            if (pos == ElementPositions.Controller)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            // Any non-negative position is reported as Normal, including values past the last
            // defined position.
            if (position < 0)
            {
                return SocketTypes.NotDefined;
            }

            return SocketTypes.Normal;
        }

        /// <summary>
        /// The inductor is internal, so no inductor specification is computed; this step only
        /// reports success.
        /// </summary>
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int channelNumber, DesignPreference thePrefs)
        {
            //We dont need to do anything here.
            return new OperationResult(true, DesignMessageResource.InternalInductorAvailable);
        }

        /// <summary>
        /// Instead of picking from a library, builds a fixed 1 µH inductor with 0.19 DCR and
        /// current ratings of 800, stores it in the channel's inductor socket, and always succeeds.
        /// </summary>
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
        {
            //To show a fixed single inductor, we create a new inductor and set it the inductor element of that channel..					
            Inductor selectedInductor = new Inductor();
            selectedInductor.DCR = .19;
            selectedInductor.Value = 1E-6;
            selectedInductor.RMSCurrentRating = 800;
            selectedInductor.SatCurrentRating = 800;

            // I dont see a reason to make simulated physical part (IPart), because the outcome is the same
            Channels.setSocketComponent(channelNumber, ElementRoles.Inductor, selectedInductor);

            return new OperationResult(true, DesignMessageResource.FixedInductorRecommended);
        }

        protected override bool HasInternalInductor
        {
            get 
            { 
                return true; 
            }
        }

        /// <summary>
        /// Compensation is internal, so nothing is calculated and success is reported.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }

        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
        {
            
            // The lookup here returns 1, so this branch runs unless a subclass remaps the role;
            // the capacitor goes to channel 0 whatever channelNumber is.
            if (GetPartPositionByRole(0, ElementRoles.CapacitorInHighFreq) != -1)
            {
                Capacitor selectedInputCapacitor = new Capacitor();
                // Filled from the empty-capacitor element id with quantity 1, so the socket holds
                // an open position rather than a chosen part.
                selectedInputCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);; 
                selectedInputCapacitor.Quantity = 1;
                
                Channels.setSocketComponent(0, ElementRoles.CapacitorInHighFreq, selectedInputCapacitor);		                
                
                return new OperationResult(true, String.Format(CultureInfo.InvariantCulture, DesignMessageResource.OpenCapacitorMessage, "Input High Frequency"));
            }

            return new OperationResult(false, String.Format(CultureInfo.InvariantCulture, DesignMessageResource.CapacitorNotFoundMessage, "Input High Frequency"));
        }

        protected override OperationResult SelectCapacitorOutput(ElementSpecification capSpecification, DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
        {
            // Follows the same pattern as the input capacitor: position 2 exists, so channel 0's
            // output bulk socket receives an empty capacitor and the open-capacitor message names
            // "Output Bulk".
            if (GetPartPositionByRole(0, ElementRoles.CapacitorOutBulk) != -1)
            {
                Capacitor selectedOutputCapacitor = new Capacitor();
                selectedOutputCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);                
                selectedOutputCapacitor.Quantity = 1;

                Channels.setSocketComponent(0, ElementRoles.CapacitorOutBulk, selectedOutputCapacitor);

                return new OperationResult(true, String.Format(CultureInfo.InvariantCulture, DesignMessageResource.OpenCapacitorMessage, "Output Bulk"));
            }
            
            return new OperationResult(false, String.Format(CultureInfo.InvariantCulture, DesignMessageResource.CapacitorNotFoundMessage, "Output Bulk"));
        }
    }
}
