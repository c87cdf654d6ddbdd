using System;

namespace SwitcherPro.BusinessLayer.Enumerations
{
    /// <summary>
    /// Region Type for Source
    /// </summary>
    //Nota#: do not change this order since it is a selection menu order in source panel
    public enum RegionType
    {
        /// <summary>
        /// World wide
        /// </summary>
        WorldWide,

        /// <summary>
        /// Europe
        /// </summary>
        Europe,

        /// <summary>
        /// Asia
        /// </summary>
        Asia,

        /// <summary>
        /// Americas
        /// </summary>
        Americas
    }

    /// <summary>
    /// Standard Value Options
    /// </summary>
    public enum StandardValueOptions 
    {
        /// <summary>
        /// Find Smaller
        /// </summary>
        FindSmaller,
        /// <summary>
        /// Find Larger
        /// </summary>
        FindLarger,
        /// <summary>
        /// Find Closest
        /// </summary>
        FindClosest,
        /// <summary>
        /// Find Smaller Or Equal
        /// </summary>
        FindSmallerOrEqual,
        /// <summary>
        /// Find Larger Or Equal
        /// </summary>
        FindLargerOrEqual
    }

    /// <summary>
    /// Standard Value Preffered Values, values comes from http://en.wikipedia.org/wiki/E_series_of_preferred_numbers#cite_note-6
    /// </summary>
#region Standard Value Preffered Values Enums

    public enum StandardValuePrefferedValueSeries 
    {
        /// <summary>
        /// The members take the implicit values E6 = 0 through E96 = 4, in order of increasing
        /// series density. Each series has as many preferred values per decade as its number, so E6
        /// has 6 and E96 has 96. Any code that compares members or steps through them by numeric
        /// value relies on this ascending order.
        /// </summary>
        E6,
        E12,
        E24,
        E48,
        /// <summary>
        /// New series should be placed so that the ascending-density order holds. Appending a
        /// coarser series after E96 would break any comparison that treats a higher value as a
        /// finer series.
        /// </summary>
        E96
    }

#endregion

    /// <summary>
    /// ControllerTypes types
    /// </summary>
    public enum ControllerTypes
    {
        /// <summary>
        /// Unsupported
        /// </summary>
        UnsupportedDevice,

        #region "Controller enum"

        /// <summary>
        /// The implicit numbering starts here at 1, because UnsupportedDevice above is 0. Each
        /// controller's numeric value is its position in this list, so inserting, removing or
        /// reordering a member shifts the value of every member after it. Add new controllers only
        /// at the end, and never reuse a removed name's slot, so existing numeric values keep
        /// meaning the same device.
        /// </summary>
        TPS5430,
        TPS62200,
        TPS5420,
        TPS54310,
        TPS54610,
        TPS40222,
        TPS54910,
        TPS40007,
        TPS40009,
        TPS62201,
        TPS62202,
        TPS62203,
        TPS62204,
        TPS62205,
        TPS62207,
        TPS62208,
        TPS5410,
        TPS54010,
        TPS5450,
        TPS5431,
        TPS54110,
        TPS54810,
        TPS40000,
        TPS54350,
        TPS54352,
        TPS54353,
        TPS54354,
        TPS54355,
        TPS54356,
        TPS54357,
        TPS54521,
        TPS40055,
        TPS40056,
        TPS40057,
        TPS62110,
        TPS62111,
        TPS62112,
        TPS40210,
        TPS40211,
        TPS40054,
        TPS54317,
        TPS54550,
        TPS56121,
        TPS56221,
        TPS62240,
        TPS62242,
        TPS62243,
        TPS62260,
        TPS62261,
        TPS62262,
        TPS62263,
        TPS62290,
        TPS62291,
        TPS62293,
        TPS54917,
        TPS54331,
        TPS40200,
        TPS40021,
        TPS40190,
        TPS40193,
        TPS40192,
        TPS54311,
        TPS54312,
        TPS54313,
        TPS54314,
        TPS54315,
        TPS54283,
        TPS54286,
        TPS54316,
        TPS40077,
        TPS40042,
        TPS40040,
        TPS40041,
        TPS54611,
        TPS54612,
        TPS54613,
        TPS54614,
        TPS54615,
        TPS54616,
        TPS54383,
        TPS54386,
        TPS54160,
        TPS54231,
        TPS54233,
        TPS40195,
        TPS54617,
        TPS61087,
        TPS54140,
        TPS54060,
        TPS54332,
        TPS54040,
        TPS54232,
        TPS63000,
        TPS63001,
        TPS63002,
        TPS54362Q1,
        TPS63030,
        TPS63031,
        TPS54620,
        TPS54418,
        TPS61175,
        TPS62230,
        TPS62231,
        TPS62232,
        TPS62233,
        TPS62234,
        TPS62235,
        TPS62236,
        TPS62237,
        TPS62238,
        TPS62239,
        TPS622310,
        TPS622311,
        TPS622312,
        TPS622313,
        TPS622314,
        TPS82671,
        TPS82675,
        TPS82676,
        TPS82690,
        TPS82695,
        TPS55386,
        TPS54218,
        TPS54318,
        TPS61170,
        TPS55383,
        TPS61220,
        TPS61221,
        TPS61222,
        TPS62060,
        TPS62065,
        TPS62067,
        TPS61240,
        TPS40304,
        TPS40303,
        TPS40305,
        TPS61085,
        TPS55332Q1,
        TPS40140,
        TPS51315,
        TPS54290,
        TPS54291,
        TPS54292,
        TPS63020,
        TPS54260,
        TPS54240,
        TPS54225,
        TPS54325,
        TPS54226,
        TPS54326,
        TPS84620,
        TPS62120,
        TPS62122,
        TPS62671,
        TPS62674,
        TPS62675,
        TPS54319,
        TPS54320,
        TPS54425,
        TPS54426,
        TPS40170,
        TPS5401,
        TPS40400,
        TPS54478,
        TPS62730,
        TPS62360,
        TPS62361,
        TPS61260,
        TPS61261,
        TPS61265,
        TPS63060,
        TPS63061,
        TPS82677,
        TPS53313,
        TPS53355,
        TPS54062,
        TPS54527,
        TPS54528,
        TPS84410,
        TPS62362,
        TPS62080,
        TPS62081,
        TPS62082,
        TPS54227,
        /// <summary>
        /// This is the highest numeric value at present. New members go after it so that no earlier
        /// value changes. Casting an int that has no member here to ControllerTypes does not throw;
        /// it yields an unnamed value, not UnsupportedDevice.
        /// </summary>
        TPS53353

        #endregion
    }

    /// <summary>
    /// DesignStatus  
    /// Nota#: Do NOT CHANGE THIS ORDER!!!
    /// </summary>
    public enum DesignStatus
    {
        /// <summary>
        ///  0 - NotStarted: component selection and analysis have never been “verified” as correct in step, when the design was opened
        /// </summary>
        NotStarted, 
        
        /// <summary>
        /// 1 - StartedComponentSelection: in the midst of selecting a new  component, e.g. searching thru different component categories
        /// </summary>
        StartedComponentSelection, 
        
        /// <summary>
        /// 2 - FinishedComponentSelection: all components are selected and not verified for all of the design calculations and analysis
        /// </summary>
        FinishedComponentSelection, 
        
        /// <summary>
        /// 3 - DesignComplete: all components are selected and either on or both controllers have been verified and analysis fully performed
        /// </summary>
        DesignComplete

    }

    /// <summary>
    /// DesignTypes
    /// </summary>
    public enum DesignTypes
    {
        /// <summary>
        /// NotDefined types
        /// </summary>
        NotDefined = 1,
        /// <summary>
        /// PowerSupply
        /// </summary>
        PowerSupply = 2
    }

    /// <summary>
    /// Design priorities 
    /// Nota#: Eventhough the actual labels for the order might be (eff, cost, size) the internal order needs to be different because of design alg's dependency
    /// </summary>
    public enum DesignPriorities
    {
        /// <summary>
        /// EFF Efficiency 
        /// Price is in second place 
        /// but the device size is in third
        /// </summary>
        Efficiency = 0,
        
        /// <summary>
        /// COST Cost
        /// Price is the first priority. Efficiency is in second place 
        /// </summary>
        Cost,
        
        /// <summary>
        /// SIZE Physical Size Of Device (LxWxH)
        /// Table #8 on the 3rd spreadsheet tab "vcc-73 row data" indicates that the size priority is very different than 
        /// the other indexed priority designs
        /// </summary>
        Size
    }

    /// <summary>
    /// ElementTypes  
    /// Nota#: Do NOT CHANGE THIS ORDER!!!
    /// </summary>
    public enum ElementTypes
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid,

        /// <summary>
        /// Regulator Controller
        /// </summary>
        Controller,

        /// <summary>
        /// Regulator Inductor
        /// </summary>
        Inductor,

        /// <summary>
        /// EmptyResistor
        /// </summary>
        EmptyResistor,

        /// <summary>
        /// MOSFET
        /// </summary>
        MosFET,

        /// <summary>
        /// Diode
        /// </summary>
        Diode,

        /// <summary>
        /// Virtual Resistor  
        /// </summary>
        VirtualResistor,

        /// <summary>
        /// Virtual Capacitor  
        /// </summary>
        VirtualCapacitor,

        /// <summary>
        /// Aluminum Capacitor  
        /// </summary>
        CapAluminum,

        /// <summary>
        /// Ceramic Capacitor  
        /// </summary>
        CapCeramic,

        /// <summary>
        /// Polymer Aluminum Capacitor  
        /// </summary>
        CapPolymerAluminum,

        /// <summary>
        /// Internal MosFET
        /// </summary>
        InternalMosFET,

        /// <summary>
        /// Empty Capacitor
        /// </summary>
        EmptyCapacitor,

        /// <summary>
        ///  optional line
        /// </summary>
        OptionalLine,

        /// <summary>
        /// EmptyMosFET
        /// </summary>
        EmptyMosFET,

        /// <summary>
        /// EmptyDiode
        /// </summary>
        EmptyDiode,

        /// <summary>
        /// Aluminum Electrolytic
        /// </summary>
        Electrolytic,

        /// <summary>
        /// added custom label
        /// </summary>
        CustomLabel,

        /// <summary>
        /// OpenResistor
        /// </summary>
        OpenResistor
    }

    /// <summary>
    /// RepositoryTypes
    /// Nota#: Do NOT CHANGE THIS ORDER!!!
    /// </summary>
    public enum RepositoryTypes
    {
        /// <summary>
        /// Regulator Inductor
        /// </summary>
        Inductor,

        /// <summary>
        /// Regulator Capacitor
        /// </summary>
        Capacitor,

        /// <summary>
        /// MOSFET Switch
        /// </summary>
        MosFET,

        /// <summary>
        /// Diode
        /// </summary>
        Diode,
    }

    /// <summary>
    ///  Drawing Symbols Sockets
    /// </summary>
    public enum SocketTypes
    {
        /// <summary>
        /// Non standard socket, not defined
        /// </summary>
        NotDefined = 0,
        /// <summary>
        /// Normal socket
        /// </summary>
        Normal,
        /// <summary>
        /// Snubber resistor socket
        /// </summary>
        SnubberResistor,
        /// <summary>
        /// Snubber capacitor socket
        /// </summary>
        SnubberCapacitor,
        /// <summary>
        /// Compensation 
        /// </summary>
        Compensation,
        /// <summary>
        /// Output voltage divider
        /// </summary>
        OuputVoltageDivider,
        /// <summary>
        /// This member has no explicit value, so it follows OuputVoltageDivider and takes the value
        /// 6. NotDefined is pinned to 0, and the members up to here count 1 through 5. Inserting a
        /// member above this one would renumber it.
        /// </summary>
        OnlyLabelCanBeChanged
    }

    /// <summary>
    /// DiodeTypes
    /// </summary>
    public enum DiodeTypes
    {
        /// <summary>
        /// Fast
        /// </summary>
        Fast = 1,

        /// <summary>
        /// UltraFast
        /// </summary>
        UltraFast,

        /// <summary>
        /// Schottky
        /// </summary>
        Schottky,

        /// <summary>
        /// Rectifier
        /// </summary>
        Rectifier,

        /// <summary>
        /// Zener
        /// </summary>
        Zener
    };


    /// <summary>
    /// Electrical Unit Types
    /// </summary>
#region Electrical Unit Types

    /// <summary>
    /// Electrical Unit Types
    /// </summary>
    public enum ElectricalUnitTypes
    {
        /// <summary>
        /// Volts
        /// </summary>
        Volts,

        /// <summary>
        /// Ohms
        /// </summary>
        Ohms,

        /// <summary>
        /// Amps
        /// </summary>
        Amps,

        /// <summary>
        /// Watts
        /// </summary>
        Watts,

        /// <summary>
        /// Henrys
        /// </summary>
        Henrys,

        /// <summary>
        /// Farads
        /// </summary>
        Farads,

        /// <summary>
        /// Culombs
        /// </summary>
        Culombs,

        /// <summary>
        /// DegreesC
        /// </summary>
        DegreesC,

        /// <summary>
        /// Hertz
        /// </summary>
        Hertz,

        /// <summary>
        /// Seconds
        /// </summary>
        Seconds
    }

#endregion

    /// <summary>
    /// MountTypes
    /// Nota#:  Do NOT CHANGE THIS ORDER!!!
    /// Diode component is dependent upon this accuracy
    /// </summary>
    public enum MountTypes
    {
        /// <summary>
        /// Surface Mount
        /// </summary>
        SurfaceMount,
        /// <summary>
        /// Through Hole
        /// </summary>
        ThroughHole
    }

    /// <summary>
    /// ToleranceSpecifications
    /// </summary>
    public enum ToleranceSpecifications
    {
        /// <summary>
        /// 1 percent
        /// </summary>
        OnePercent = 1,
        /// <summary>
        /// 5 percent
        /// </summary>
        FivePercent = 5,
        /// <summary>
        /// 10 percent
        /// </summary>
        TenPercent = 10,
        /// <summary>
        /// 20 percent
        /// </summary>
        TwentyPercent = 20
    }

#region Design manager objects and loop-response charts

    /// <summary>
    /// DesignManagerObjectCategories
    /// </summary>
    public enum DesignManagerObjectCategories
    {
        /// <summary>
        /// Folder
        /// </summary>
        Folder = 0,
        /// <summary>
        /// Design
        /// </summary>
        Design = 1,
        /// <summary>
        /// Schematic
        /// </summary>
        Schematic = 2,
        /// <summary>
        /// Analysis
        /// </summary>
        Analysis,
        /// <summary>
        /// Stress
        /// </summary>
        Stress,
        /// <summary>
        /// Efficiency
        /// </summary>
        Efficiency,
        /// <summary>
        /// LoopResponse
        /// </summary>
        LoopResponse,
        /// <summary>
        /// WhatIfAnalysis
        /// </summary>
        WhatIfAnalysis,
        /// <summary>
        /// Bill of materials
        /// </summary>
        BillOfMaterials,
        /// <summary>
        /// Select Capacitor
        /// </summary>
        SelectCapacitor,
        /// <summary>
        /// Select Diode
        /// </summary>
        SelectDiode,
        /// <summary>
        /// Select Inductor
        /// </summary>
        SelectInductor,
        /// <summary>
        /// Create Design
        /// </summary>
        CreateDesign,
        /// <summary>
        /// Change Element Label
        /// </summary>
        ChangeElementLabel,
        /// <summary>
        /// Send Design
        /// </summary>
        SendDesign,
        /// <summary>
        /// Select MosFET
        /// </summary>
        SelectMosFET,
        /// <summary>
        /// Snubber
        /// </summary>
        Snubber,
        /// <summary>
        /// Output Voltage
        /// </summary>
        OutputVoltage,
        /// <summary>
        /// Change compensation
        /// </summary>
        ChangeCompensation,
        /// <summary>
        /// Layout
        /// </summary>
        Layout,
        /// <summary>
        /// Info
        /// </summary>
        Info,
    }

    /// <summary>
    /// DesignManagerObjectTypes
    /// </summary>
    public enum DesignManagerObjectTypes
    {
        /// <summary>
        /// My Designs Root
        /// </summary>
        MyDesignsRoot = 0,
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 1,
        /// <summary>
        /// My Inbox Root
        /// </summary>
        InboxRoot = 2,
        /// <summary>
        /// EvM
        /// </summary>
        EVM = 3,
        /// <summary>
        /// Recycle Bin Root
        /// </summary>
        RecycleBinRoot = 4,
        /// <summary>
        /// Recycled
        /// </summary>
        Recycled = 5,
        /// <summary>
        /// Deleted
        /// </summary>
        Deleted = 6,
    }

    /// <summary>
    /// DesignManagerStandartObjectNames
    /// </summary>
    public static class DesignManagerStandartObjectNames
    {
        /// <summary>
        /// EVM Designs
        /// </summary>
        public const string EVMDesigns = "EVM Designs";
        /// <summary>
        /// My Designs
        /// </summary>
        public const string MyDesigns = "My Designs";
        /// <summary>
        /// My Inbox
        /// </summary>
        public const string MyInbox = "My Inbox";
        /// <summary>
        /// Recycle Bin
        /// </summary>
        public const string RecycleBin = "Recycle Bin";
        /// <summary>
        /// New Folder
        /// </summary>
        public const string NewFolder = "New Folder";
        /// <summary>
        /// New Design
        /// </summary>
        public const string NewDesign = "New Design";
        /// <summary>
        /// Schematic
        /// </summary>
        public const string Schematic = "Schematic";
        /// <summary>
        /// Analysis
        /// </summary>
        public const string Analysis = "Analysis";
        /// <summary>
        /// Stress
        /// </summary>
        public const string Stress = "Stress";
        /// <summary>
        /// Efficiency
        /// </summary>
        public const string Efficiency = "Efficiency";
        /// <summary>
        /// Loop Response
        /// </summary>
        public const string LoopResponse = "Loop Response";
        /// <summary>
        /// What If Analysis
        /// </summary>
        public const string WhatIfAnalysis = "What If Analysis";
        /// <summary>
        /// Bill of Materials
        /// </summary>
        public const string BillOfMaterials = "Bill of Materials";
        /// <summary>
        /// Send Design
        /// </summary>
        public const string SendDesign = "Send Design";
        /// <summary>
        /// Layout
        /// </summary>
        public const string Layout = "Layout";
    }

    /// <summary>
    /// Loop Response Charts
    /// </summary>
    public enum LoopResponseChartTypes
    {
        /// <summary>
        /// Loop Response powerstage chart as first tab
        /// </summary>
        PowerStage = 0,
        /// <summary>
        /// Loop Response compensation chart as second tab
        /// </summary>
        Compensation = 1,
        /// <summary>
        /// Loop Response total chart as last tab
        /// </summary>
        Total = 2,
        /// <summary>
        /// Loop Response Error Amplifier
        /// </summary>
        ErrorAmp = 3
    }

    /// <summary>
    /// LoopResponseConditions
    /// </summary>
    public enum LoopResponseConditions
    {
        /// <summary>
        /// Loop Response Max Gain
        /// </summary>
        MaxGain = 0,
        /// <summary>
        /// Loop Response Min Gain
        /// </summary>
        MinGain = 1,
        /// <summary>
        /// Loop Response Min Phase
        /// </summary>
        MinPhase = 2,
        /// <summary>
        /// Loop Response Nominal Gain
        /// </summary>
        NominalGain = 3

    }

#endregion

}
