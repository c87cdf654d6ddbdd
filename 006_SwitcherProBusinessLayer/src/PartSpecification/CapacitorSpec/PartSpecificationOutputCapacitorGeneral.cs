using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// See PartSpecification.cs IPartSpecificationCapacitor
    /// </summary>
    public class PartSpecificationOutputCapacitorGeneral : IPartSpecificationCapacitor
    {

        /// <summary>
        /// GeneralImplementation of PartSpecificationForOutputCapacitor Interface
        /// </summary>
        /// <param name="elementSpec"></param>
        /// <param name="_Controller"></param>
        /// <param name="targetNumOutCaps"></param>
        /// <param name="inputs"></param>
        /// <param name="designCalc"></param>
        /// <param name="elChannels"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="theRole"></param>
        /// <returns></returns>
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec,
                                Design.Controller _Controller,
                                int targetNumOutCaps,
                                Design.DesignInput inputs,
                                Design.DesignCalculations designCalc,
                                Design.ElementChannels elChannels,
                                int ChannelNum,
                                Design.ElementRoles theRole)
        {

            // Initialization
            // Driver
            elementSpec = null;
            
            // The spec is always written onto the CapacitorOutBulk socket, whatever theRole is.
            Socket theOutputCapSocket = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            Enumerations.ElementTypes targetType = theOutputCapSocket.Target.TargetType;

            DesignInput DInput = inputs;
            DesignInputChannel IChannel = DInput.GetChannel(ChannelNum);


            // Get the Ripple Current by finding out the peak to peak inductor current at worst case
            double PeakToPeakCurrentMax = elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;

            // The Large Cap Spec related to Inductor
            double Inductance = ((Design.Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;

           
            // First check the number of Large Caps
            if (targetNumOutCaps <= 0)
            {
                // Stops before TargetNumberOfOutputCaps is used as a divisor below. elementSpec
                // stays null.
                return new OperationResult(false, String.Format("Invalid Value {0} for TargetNumberOfOutputCaps", targetNumOutCaps));
            }

            // A little more beef for More than 4
            if (    (targetNumOutCaps > 4) &
                    (targetType != SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum)
                )
            {
                // More than four caps forces polymer aluminum, but the user's slider can still
                // override this below.
                targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum;
            }

            // Set the maximum ESR
            // Set the ESR to Vripple / PeakToPeak Inductor Current at Max
            double ESRMax = IChannel.VoRipple / PeakToPeakCurrentMax;

            // Take into account the joint effet of ESR of multiple caps
            double TotalESRMax = ESRMax * targetNumOutCaps;

            // Look into The User Inputs to See Individual Capacitor Type Requested

            // Respect the Slider
            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, DInput);


            // Set the Capacitance Per Output Large Cap
            double CapacitanceMax = PeakToPeakCurrentMax / (8.0 * DInput.FrequencySwitching * IChannel.VoRipple);

            // Crossover At Output Filter
            // Wcross = 2pi.F_cross_over

            double CapacitanceMaxBasedOnCO = 1.0 / (2.0 * Math.PI * Math.Sqrt(Inductance * CapacitanceMax));
            // test Fc
            if (CapacitanceMaxBasedOnCO < _Controller.FreqCornerMin && _Controller.FreqCornerMin != 0.0)
            {
                // Override the designer selection so that the individual caps acutually add up to roughly the same xover
                CapacitanceMax = Math.Pow(1.0 / (2.0 * Math.PI * _Controller.FreqCornerMin), 2.0) * 1.0 / Inductance;
            }
            // The caps are clamped to the controller's corner frequency range, where a bound of 0
            // means no limit. Example: with FreqCornerMax = 20 kHz and L = 1 µH, C =
            // (1/(2π·20e3))² / 1e-6 ≈ 63 µF.
            if (CapacitanceMaxBasedOnCO > _Controller.FreqCornerMax && _Controller.FreqCornerMax != 0.0)
            {
                // Override the designer selection so that the individual caps acutually add up to roughly the same xover
                CapacitanceMax = Math.Pow(1.0 / (2.0 * Math.PI * _Controller.FreqCornerMax), 2.0) * 1.0 / Inductance;
            }

            // test Fc
            DesignChannelCalculation CalChannel = elChannels.getCalculation(ChannelNum);
            // This compares a frequency with CapacitanceMaxBasedOnCO, which is also a frequency
            // despite its name. If the LC target is lower, the total capacitance is resized to
            // resonate at the target.
            if (CalChannel.FreqLCTarget < CapacitanceMaxBasedOnCO)
            {
                // Override the designer selection so that the individual caps acutually add up to roughly the same xover
                CapacitanceMax = Math.Pow(1.0 / (2.0 * Math.PI * CalChannel.FreqLCTarget), 2.0) * 1.0 / Inductance;
            }

            // The Capacitance divided by the number of large caps
            double CapacitanceMaxIndividual = CapacitanceMax / targetNumOutCaps;
            // Each cap's value is rounded up to a standard value, so the total capacitance never
            // falls below the required amount.
            CapacitanceMaxIndividual = DesignCalculations.FindStandardValueCapacitor(CapacitanceMaxIndividual, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindLarger);


            // Overwrite the cap type as needed
            // Overrite Preferred Type if reequired
            if (targetType != SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum)
            {
                // Each condition is a bool combined with &, so all three are always evaluated.
                // Aluminum is chosen only for at most two caps with a loose total ESR of 50 mΩ or
                // more and over 100 µF each.
                if (    (TotalESRMax >= 0.05) &
                        (CapacitanceMaxIndividual > 1E-4) &
                        (targetNumOutCaps <= 2)
                    )
                {
                    targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapAluminum;

                }
                else
                {
                    if (targetNumOutCaps <= 4)  // Use Ceramic if the number of caps is <=4
                    {
                        targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic;

                    }
                }
            }

            // Respect the Slider
            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, DInput);

            // Set The Transient Values
            double voPercent = DInput.GetChannel(0).TransientStepVoltageMax;
            // Transient values are read from channel 0 whatever ChannelNum is. These two locals
            // are not used below.
            double ILoadPercent = DInput.GetChannel(0).WorstCaseTransientStep;

            // Set the Spec for Input Bulk caps
            // That is Set the Maxima and Minima for the large capacitors here
            // We also need to know how many cap are needed to form this limit on the ESR
            // Here we assuem that the minima for the inptu if the same as on the output

            if (true)
            {
                // The output spec is set so that two or more large caps can be used in the design
                // In addition not only are the capacitor values fixed but the voltage ratings are also fixed
                // So if we relax the Load Transient spec we may agtually change the quantity of caps
                // in the design solved during the use of the spec by the optimizer.
                double DeltaVTransient_Under_Max = (IChannel.TransientStepVoltageMax / 100.0) * IChannel.Vout;
                // Percent inputs are scaled to absolute values. Example: 3 % of 15 V is 0.45 V. A
                // zero IoutMax or step makes target_Z_Impedance infinite.
                double DeltaITransient_Under_Max = (IChannel.WorstCaseTransientStep / 100.0) * IChannel.IoutMax;
                double target_Z_Impedance = DeltaVTransient_Under_Max / DeltaITransient_Under_Max;
                double capacitanceCrossOverBased = 1.0 / (2.0 * Math.PI *  CalChannel.FreqCrossOverTarget * target_Z_Impedance);
                double CapacitanceMinIndividual = capacitanceCrossOverBased / targetNumOutCaps;
                CapacitanceMinIndividual = DesignCalculations.FindStandardValueCapacitor(CapacitanceMinIndividual, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindLarger);
                // When the transient limit is tighter, the ESR and capacitance locals carry it to
                // the final assignments below.
                if (target_Z_Impedance > ESRMax)
                {
                    // Then it is crossover based
                    theOutputCapSocket.Target.ResistanceMax = TotalESRMax;
                    theOutputCapSocket.Target.ValueMin = CapacitanceMaxIndividual;
                    theOutputCapSocket.Target.QtyMax = targetNumOutCaps;
                }
                else
                {
                    // Each cap's ESR limit is the target impedance times the count, because n
                    // equal caps in parallel show ESR/n.
                    theOutputCapSocket.Target.ResistanceMax = target_Z_Impedance * targetNumOutCaps; // For example 6.8 mOhm for  58.8820334945338e-6 F Target for worse case of 2 caps
                    if (CapacitanceMinIndividual > CapacitanceMaxIndividual)
                    {
                        theOutputCapSocket.Target.ValueMin = CapacitanceMinIndividual;
                    }
                    else
                    {
                        theOutputCapSocket.Target.ValueMin = CapacitanceMaxIndividual;

                    }
                    TotalESRMax = theOutputCapSocket.Target.ResistanceMax;
                    CapacitanceMaxIndividual = theOutputCapSocket.Target.ValueMin;
                    // Overwrite the cap type as needed
                    // Overrite Preferred Type if reequired
                    if (targetType != SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum)
                    {
                        if (    (theOutputCapSocket.Target.ValueMin > 1E-4) &
                                (theOutputCapSocket.Target.ResistanceMax < 0.05)
                            )
                        {
                            targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum;

                        }
                        else
                        {
                            if (theOutputCapSocket.Target.ResistanceMax <= 0.5)  // Use Ceramic if the ESR limit allows it
                            {
                                targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic;

                            }
                        }
                    }
                    // Respect the Slider
                    targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, inputs);

                }



            }
            // Setting a cap limit for a particular controller type here
            double CapacitanceController = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            // A zero CapacitanceOutputMax means no controller limit, so the upper value is three
            // times the per-cap value.
            if (CapacitanceController <= 0)
            {
                CapacitanceController = CapacitanceMaxIndividual * 3;
            }

            // The Max and then Min controller limits are applied to the total. If Min is greater
            // than Max, the Min limit wins.
            if (_Controller.CapacitanceOutputMax != 0.0 && _Controller.CapacitanceOutputMax < CapacitanceMaxIndividual * targetNumOutCaps)
            {
                CapacitanceMaxIndividual = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            }
            if (_Controller.CapacitanceOutputMin > CapacitanceMaxIndividual * targetNumOutCaps)
            {
                CapacitanceMaxIndividual = _Controller.CapacitanceOutputMin / targetNumOutCaps;
            }

            // Respect the Slider
            if (targetType == SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic)
            {
                // A ceramic above 200 µF per cap always becomes polymer. Above 100 µF it becomes
                // polymer only when space is the priority.
                if (CapacitanceMaxIndividual > 200e-06)
                {

                    targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum;
                }
                else
                {
                    if ((CapacitanceMaxIndividual > 100e-6) & (DInput.DesignPriority == Enumerations.DesignPriorities.Size))
                    {

                        targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum;
                    }
                }
            }
            else
            {
                if (    (targetType == SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapAluminum) &
                        (CapacitanceMaxIndividual > 100e-6) &
                        ((DInput.DesignPriority != Enumerations.DesignPriorities.Cost))
                    )
                {
                    targetType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum;
                }

            }

            // Respect the Slider USER says so
            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, inputs);
            // The final slider call decides the type that is stored, overriding all the rules
            // above.
            theOutputCapSocket.Target.TargetType = targetType;

            // These assignments overwrite the values set in the transient block, so the last
            // values win here.
            theOutputCapSocket.Target.ValueMin = CapacitanceMaxIndividual;
            theOutputCapSocket.Target.ValueMax = CapacitanceController;
            theOutputCapSocket.Target.QtyMax = targetNumOutCaps;
            theOutputCapSocket.Target.ResistanceMax = TotalESRMax;

            double largerRmsCurrent = Design.DesignCalculations.GetLarger(theOutputCapSocket.ActualCalulatedWithVinMax.RMSCurrent, theOutputCapSocket.ActualCalulatedWithVinMin.RMSCurrent);
            // The larger RMS current of the VinMax and VinMin cases is split evenly across the
            // caps.
            theOutputCapSocket.Target.CurrentRmsMax = largerRmsCurrent / targetNumOutCaps;


            // Assign default values for now
            elementSpec = theOutputCapSocket.Target;

            // Message
            string theMessage = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(
                    CapacitanceMaxIndividual,
                    elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                    elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax,
                    targetNumOutCaps,
                    TotalESRMax,
                    targetType
                );
            // The message reads VoltageMax from the socket unchanged, as this method never sets
            // it.
            return new OperationResult(true, theMessage);
        }

    }
}
