using System;

namespace SwitcherPro.BusinessLayer.Enumerations
{
    #region "Specification Enumerations"
	/// <summary>
	/// Defines the applicable control methods.
	/// </summary>
	public enum ControlMethods
	{
		/// <summary>
		/// Values start at 0, while the other enumerations in this file mostly start at 1.
		/// </summary>
		VoltageMode =0,
		CurrentMode =1,
		Hybrid =2,
		Hysteretic = 3
	}

    /// <summary>
    /// Defines the amplifier types.
    /// </summary>
    public enum AmplifierTypes
    {
        /// <summary>
        /// Starts at 1, so a default of 0 matches no defined member.
        /// </summary>
        Operational = 1,
        Transconductance = 2        
    }
    /// <summary>
    /// Defines the capacitor sub-types.
    /// </summary>
    public enum CapacitorSubTypes
    {
        Electrolytic    =1,
        Organic         =2,
        OSCON           =3,
        POSCAP          =4,
        Tantalum        =5,
        /// <summary>
        /// NA sits between the real types; the value 8 is skipped, so do not assume the values are
        /// contiguous.
        /// </summary>
        NA              =6,
        Ceramic         =7,
        Aluminum        =9,
        Class1Dielectric = 10,
        Class2Dielectric = 11

    }

    /// <summary>
    /// Controller Application Type.
    /// </summary>
    public enum ControllerApplicationTypes
    {
        /// <summary>
        /// Starts at 1; a zero default matches no member.
        /// </summary>
        PreBias = 1,
        Sequencing = 2,
        DoubleDataRate=3,
        DiscontinousMode=4,
        BusTermination=5,
        ExtReference=6,
        AdjustableOutput=7,
        TrackInput = 8,
        Simple = 9
    }

    /// <summary>
    /// THese are the tps controller families.
    /// </summary>
    public enum ControllerFamilies
    {
        /// <summary>
        /// SWIFT is 0, so an unset field reads as SWIFT.
        /// </summary>
        SWIFT   = 0,
        TPS40K  =1,
        LoPwrDC =2,
    }
    public enum ControllerTopologies
    {
        /// <summary>
        /// Starts at 1; zero is not a valid topology.
        /// </summary>
        Buck        = 1,
        Boost       = 2,
        BuckBoost   = 3
    }
    #endregion
}
