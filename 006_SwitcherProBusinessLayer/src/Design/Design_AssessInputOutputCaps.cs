/*
 * Splits a channel's capacitor RMS ripple current between a bulk capacitor and a high-frequency
 * capacitor in parallel, for both the output and the input networks, and stores the results on
 * their sockets. Each split method first writes the full, unshared RMS onto every socket that
 * exists. Then, only when both sockets hold a real capacitor (present, not empty and not virtual),
 * it gets an impedance ratio at the switching frequency from DualCapacitorImpedanceRatio and
 * overwrites both sockets with their shares. Socket RMS values are written through the
 * SetRMSonCapacitorSocket overloads: one takes the worst case as the larger of the VinMax and
 * VinMin values, the other takes it from the caller.
 */
using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.CurrentSharing;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// Calculates the RMS Currents on the output capacitors based on their combined impedance relation to each other.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="frequencySwitching"></param>
        /// <param name="rmsAtVinMax"></param>
        /// <param name="rmsAtVinMin"></param>
        protected void CalculateOutputCapacitorRMSCurrents(int channelNumber, int frequencySwitching, Socket bulkCapSocket, Socket highFreqCapSocket, double rmsAtVinMax, double rmsAtVinMin)
        {
            // Stays null when the socket has no component, an empty one or a virtual capacitor;
            // the split below then never runs.
            Capacitor bulkCapObj = null;
            if (bulkCapSocket != null)
            {
                if (bulkCapSocket.Component != null &&
                    !bulkCapSocket.Component.isEmpty() &&
                    !(bulkCapSocket.Component.ElementType == ElementTypes.VirtualCapacitor))
                    bulkCapObj = (Capacitor)bulkCapSocket.Component;

                // The full current is written first, so a socket whose partner is missing or
                // virtual keeps the whole RMS.
                SetRMSonCapacitorSocket(bulkCapSocket, rmsAtVinMin, rmsAtVinMax);
            }

            Capacitor hfCapObj = null;
            if (highFreqCapSocket != null)
            {
                if (highFreqCapSocket.Component != null &&
                    !highFreqCapSocket.Component.isEmpty() &&
                    !(highFreqCapSocket.Component.ElementType == ElementTypes.VirtualCapacitor))
                    hfCapObj = (Capacitor)highFreqCapSocket.Component;

                SetRMSonCapacitorSocket(highFreqCapSocket, rmsAtVinMin, rmsAtVinMax);
            }

            double nowCalcRmsMax = 0;
            double nowCalcRmsMin = 0;

            double frontCalcRmsMax = 0;
            double frontCalcRmsMin = 0;

            if (bulkCapObj != null && hfCapObj != null)
            {
                // The unit here has imaginary part -1, so ac is -2·π·f times i, and it is the
                // argument passed to both Impedance calls.
                Complex j = new Complex(0, -1);

                Complex ac = 2 * Math.PI * j * frequencySwitching;

                DualCapacitorImpedanceRatio dcir = new DualCapacitorImpedanceRatio();

                // The bulk capacitor's impedance is the first argument and the high-frequency
                // capacitor's is the second; their order decides which capacitor gets which share
                // below.
                double ratio = dcir.GetImpedanceRatio(bulkCapObj.Impedance(ac), hfCapObj.Impedance(ac));

                double sumRatio = ratio + 1;

                // Bulk gets total/(ratio+1) and the high-frequency cap gets total·ratio/(ratio+1),
                // so the two shares always add back to the total. For example, ratio 3 and 2 A at
                // VinMax give 0.5 A to bulk and 1.5 A to high-frequency.
                nowCalcRmsMax = rmsAtVinMax / sumRatio;
                nowCalcRmsMin = rmsAtVinMin / sumRatio;

                frontCalcRmsMax = rmsAtVinMax * ratio / sumRatio;
                frontCalcRmsMin = rmsAtVinMin * ratio / sumRatio;

                // Assign these new calculations to the socket RMS values
                SetRMSonCapacitorSocket(bulkCapSocket, nowCalcRmsMin, nowCalcRmsMax);
                // Replaces the full values written earlier; each worst case is taken again as the
                // larger of that socket's two shares.
                SetRMSonCapacitorSocket(highFreqCapSocket, frontCalcRmsMin, frontCalcRmsMax);
            }
        }


        /// <summary>
        /// Sets the Socket RMS values to the value we pass in. If this is not a Socket, nothing is done.
        /// </summary>
        /// <param name="capacitorSocket"></param>
        /// <param name="rmsAtVinMin"></param>
        /// <param name="rmsAtVinMax"></param>
        protected void SetRMSonCapacitorSocket(Socket capacitorSocket, double rmsAtVinMin, double rmsAtVinMax)
        {
            if (capacitorSocket != null)
            {
                capacitorSocket.ActualCalulatedWithVinMax.RMSCurrent = rmsAtVinMax;
                capacitorSocket.ActualCalulatedWithVinMin.RMSCurrent = rmsAtVinMin;
                // Worst case is derived here as the larger of the two values, never passed in.
                capacitorSocket.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(rmsAtVinMax, rmsAtVinMin);
            }
        }



        /// <summary>
        /// Sets the Socket RMS values to the value we pass in. If this is not a Socket, nothing is done.
        /// </summary>
        /// <param name="capacitorSocket"></param>
        /// <param name="rmsAtVinMin"></param>
        /// <param name="rmsAtVinMax"></param>
        protected void SetRMSonCapacitorSocket(Socket capacitorSocket, double rmsAtVinMin, double rmsAtVinMax, double worstCaseRms)
        {
            if (capacitorSocket != null)
            {
                capacitorSocket.ActualCalulatedWithVinMax.RMSCurrent = rmsAtVinMax;
                capacitorSocket.ActualCalulatedWithVinMin.RMSCurrent = rmsAtVinMin;
                // Worst case is stored exactly as given, so it can differ from both the VinMin and
                // VinMax values.
                capacitorSocket.WorstCaseRMS.RMSCurrent = worstCaseRms;
            }
        }

        /// <summary>
        /// Calculates how the RMS current gets split up in the input cap parallel network.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="frequencySwitching"></param>
        /// <param name="nominalWorstCaseRms"></param>
        /// <param name="vin"></param>
        /// <param name="dutyCycle"></param>
        /// <param name="Ipk2pk"></param>
        protected void CalculateInputCapacitorCurrentShare(int channelNumber, int frequencySwitching, double nominalWorstCaseRms, double vin, double dutyCycle, double Ipk2pk)
        {
            // Required Parts and RMS
            Socket inputCapSocket = Channels.getSocket(channelNumber, ElementRoles.CapacitorInBulk);
            Capacitor bulkCapObj = null;

            // These come from the channel's own calculations and do not depend on
            // nominalWorstCaseRms; they feed the per-Vin values while the worst case comes from
            // the caller.
            double rmsAtVinMin = CalculateRMSCurrentForInputCapVinMin(channelNumber);
            double rmsAtVinMax = CalculateRMSCurrentForInputCapVinMax(channelNumber);

            if (inputCapSocket != null)
            {
                if (inputCapSocket.Component != null &&
                    !inputCapSocket.Component.isEmpty() &&
                    !(inputCapSocket.Component.ElementType == ElementTypes.VirtualCapacitor))
                    bulkCapObj = (Capacitor)inputCapSocket.Component;

                // Vin, duty cycle and peak-to-peak current are written onto the worst-case record
                // only here; the split branch below changes RMS values alone, so these stay as
                // set.
                inputCapSocket.WorstCaseRMS.Vin = vin;
                inputCapSocket.WorstCaseRMS.DutyCycle = dutyCycle;
                inputCapSocket.WorstCaseRMS.PeakToPeakCurrent = Ipk2pk;

                // Like the output case, each socket present starts with the full unshared
                // currents, including the caller's worst case.
                SetRMSonCapacitorSocket(inputCapSocket, rmsAtVinMin, rmsAtVinMax, nominalWorstCaseRms);
            }

            Socket hfInputCapSocket = Channels.getSocket(channelNumber, ElementRoles.CapacitorInHighFreq);
            Capacitor hfCapObj = null;
            if (hfInputCapSocket != null)
            {
                if (hfInputCapSocket.Component != null &&
                    !hfInputCapSocket.Component.isEmpty() &&
                    !(hfInputCapSocket.Component.ElementType == ElementTypes.VirtualCapacitor))
                    hfCapObj = (Capacitor)hfInputCapSocket.Component;

                hfInputCapSocket.WorstCaseRMS.Vin = vin;
                hfInputCapSocket.WorstCaseRMS.DutyCycle = dutyCycle;
                hfInputCapSocket.WorstCaseRMS.PeakToPeakCurrent = Ipk2pk;

                SetRMSonCapacitorSocket(hfInputCapSocket, rmsAtVinMin, rmsAtVinMax, nominalWorstCaseRms);
            }

            double calcRmsMax = 0;
            double calcRmsMin = 0;
            double calcRmsWorstCase = 0;
            double frontCalcRmsMax = 0;
            double frontCalcRmsMin = 0;
            double frontCalcRmsWorstCase = 0;

            if (bulkCapObj != null && hfCapObj != null)
            {
                Complex j = new Complex(0, -1);

                Complex ac = 2 * Math.PI * j * frequencySwitching;

                DualCapacitorImpedanceRatio dcir = new DualCapacitorImpedanceRatio();

                double ratio = dcir.GetImpedanceRatio(bulkCapObj.Impedance(ac), hfCapObj.Impedance(ac));

                double sumRatio = ratio + 1;

                calcRmsMax = CalculateRMSCurrentForInputCapVinMax(channelNumber) / sumRatio;
                calcRmsMin = CalculateRMSCurrentForInputCapVinMin(channelNumber) / sumRatio;
                // The same ratio/(ratio+1) split is applied to the caller's worst case too, e.g. 4
                // A with ratio 1 gives 2 A to each capacitor.
                calcRmsWorstCase = nominalWorstCaseRms / sumRatio;

                frontCalcRmsMax = CalculateRMSCurrentForInputCapVinMax(channelNumber) * ratio / sumRatio;
                frontCalcRmsMin = CalculateRMSCurrentForInputCapVinMin(channelNumber) * ratio / sumRatio;
                frontCalcRmsWorstCase = nominalWorstCaseRms * ratio / sumRatio;

                // Assign these new calculations to the socket RMS values
                SetRMSonCapacitorSocket(inputCapSocket, calcRmsMin, calcRmsMax, calcRmsWorstCase);
                // Overwrites the full values on both sockets; both are known to be non-null
                // because both capacitor objects were found.
                SetRMSonCapacitorSocket(hfInputCapSocket, frontCalcRmsMin, frontCalcRmsMax, frontCalcRmsWorstCase);
            }
        }
    }
}
