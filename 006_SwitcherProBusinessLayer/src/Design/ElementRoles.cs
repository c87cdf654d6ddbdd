/*
 * Enumerates component roles in a design: controller, power stage, input and output capacitors,
 * compensation parts, dividers, timing, snubber, sense and optional parts. Each member has an
 * explicit integer, and the values run from 0 to 102 with no gaps. Because the numbers are
 * explicit, reordering members leaves each value unchanged, while changing a number changes what
 * that role compares or converts to.
 */
namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Defines the possible roles for an element.
    /// </summary>
    public enum ElementRoles
	{
		/// <summary>
		/// Zero is the default value of the enum, so an ElementRoles field that was never assigned
		/// reads as RoleNotDefined.
		/// </summary>
		RoleNotDefined					= 0,
		Controller						= 1,
		Inductor						= 2,
		CapacitorOutBulk				= 3,
		CapacitorOutBulkExtra			= 4,
		CapacitorOutHighFreq			= 5,
		CapacitorInBulk					= 6,
		CapacitorInHighFreq				= 7,
		MosFETHighSide					= 8,
		MosFETLowSide					= 9,
		DiodeRectifier					= 10,
		DiodePreBias					= 11,
		ResistorCompTopDivider			= 12,
		ResistorCompBotDivider			= 13,
		ResistorCompR5					= 14,
		ResistorCompR3					= 15,
		CapacitorCompC6					= 16,
		CapacitorCompC7					= 17,
		CapacitorCompC8					= 18,
		CapacitorBoot					= 19,
		CapacitorVdd					= 20,
		CapacitorVBias					= 21,
		CapacitorSlowStart				= 22,
		ResistorTiming					= 23,
		Option1							= 24,
		CapacitorSnubber				= 25,
		ResistorSnubber					= 26,
		ResistorGateTop					= 27,
		ResistorGateBot					= 28,
		ResistorCurrentLimit			= 29,
		CapacitorDividerFeedbackTop		= 30,
		CapacitorDividerFeedbackBot		= 31,
		ResistorSwitchNode				= 32,
		ResistorUVLOTopDivider			= 33,
		ResistorUVLOBotDivider			= 34,
		ResistorSlowStart				= 35,
        ResistorSYNC                    = 36,
		CapacitorCurrentLimit			= 37,
		CapacitorByPass					= 38,
		CapacitorByPassExtra            = 39,
		ResistorBoost			        = 40,
		CapacitorBoost			        = 41,
		DiodeHysteresis			        = 42,
		CapacitorHysteresis	            = 43,
		ResistorHysteresis			    = 44,
		ResistorLBITopDivider			= 45,
		ResistorLBIBotDivider			= 46,
		ResistorENABLEPullUp			= 47,
		CapacitorVINAFilter				= 48,
		CapacitorFeedForward			= 49,
		CapacitorTiming					= 50,	    
		CapacitorCurrentSense			= 51,	    
		ResistorCurrentSense			= 52,	    
		ResistorCurrentSenseFilter		= 53,	    
		ResistorOutputSenseBottom		= 54,	    
		ResistorOutputSenseTop			= 55,	    
		ResistorPowerGood				= 56,
		ResistorVddFilter				= 57,
		CapacitorVddFilter				= 58,
		ResistorCompExtraR				= 59,
		CapacitorCompExtraC				= 60,
		/// <summary>
		/// CustomLabel sits among the component roles even though its name suggests a label, not a
		/// part.
		/// </summary>
		CustomLabel						= 61,
		DiodeSnubber					= 62,
        DiodeBoost                      = 63,
        ResistorTh1                     = 64,
        ResistorTh2                     = 65,
        ResistorTh3                     = 66,
        CapacitorOvth1                  = 67,
        CapacitorOvth2                  = 68,
        CapacitorIn                     = 69,
        ResistorSlew                    = 70,
        ResistorRst                     = 71,
        CapacitorDelay                  = 72,
        /// <summary>
        /// CapacitorCompExC (73) is a separate member from CapacitorCompExtraC (60) despite the
        /// similar names, so the two are not interchangeable.
        /// </summary>
        CapacitorCompExC                = 73,
        ResistorRSTTopDivider           = 74,
        ResistorRSTBotDivider           = 75,
        /// <summary>
        /// This second-instance role is numbered 76, ahead of the base ResistorCurrentLimitBot at
        /// 102. The same pattern holds for CapacitorCurrentSense2 (79 versus 51) and
        /// ResistorCurrentSense2 (86 versus 52), so numeric order does not follow name order.
        /// </summary>
        ResistorCurrentLimitBot2        = 76,
        CapacitorVShare                 = 77,
        ResistorPhaseSelect             = 78,
        CapacitorCurrentSense2          = 79,
        ResistorPowerGood2              = 80,
        //!Multiphase >2
        MosfetHighSide2                 = 81,
        MosfetLowSide2                  = 82,
        ResistorGSNS                    = 83,
        CapacitorSnubber2               = 84,
        Inductor2                       = 85,
        ResistorCurrentSense2           = 86,
        ResistorSnubber2                = 87,
        CapacitorInHighFreq2            = 88,
        ResistorDIFFO                   = 89,
        ResistorBoot                    = 90,
        ResistorBoot2                   = 91,
        CapacitorOptional1              = 92,
        CapacitorOptional2              = 93,
        CapacitorOptional3              = 94,
        CapacitorOptional4              = 95,
        CapacitorOptional5              = 96,
        ResistorByPass                  = 97,    
        DiodeExtra1                     = 98,
        DiodeExtra2                     = 99,
        ResistorCSRT                    = 100,
        CapacitorCSRT                   = 101,
        /// <summary>
        /// Highest value in the enum, so any range check over roles must reach 102.
        /// </summary>
        ResistorCurrentLimitBot         = 102,
    }
	
}
