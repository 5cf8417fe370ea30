using System.Linq;

namespace PrisaRo.IO.Mark10.Commands
{
    /// <summary>
    /// Enumeration of commands for the Mark-10 Measurement System.
    /// </summary>
    public enum M10Command
    {
        /// <summary>
        /// Default/no command.
        /// </summary>
        None = 0,

        /// <summary>
        /// Requests the currently displayed weight.
        /// </summary>
        [Mark10EnumType("?", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M, ModelType.DC4060, ModelType.DC40XX })]
        RequestDisplayedReading,

        /// <summary>
        /// Requests the current weight or reading, rounded according to the resolution setting.
        /// </summary>
        [Mark10EnumType("?C", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestCurrentReading,

        /// <summary>
        /// Requests the peak tension force.
        /// </summary>
        [Mark10EnumType("?PT", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestPeakTension,

        /// <summary>
        /// Requests the peak compression force.
        /// </summary>
        [Mark10EnumType("?PC", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestPeakCompression,

        /// <summary>
        /// Request the reading taken only when the external input is triggered, with a Hi-Lo for high 
        /// reading or Lo-Hi for then low reading.
        /// </summary>
        [Mark10EnumType("?ET", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestReadingFromExternalTrigger,

        /// <summary>
        /// Requests the average real value, based on the average settings.
        /// </summary>
        [Mark10EnumType("?A", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestReadingDuringAverage,

        /// <summary>
        /// Requests the clockwise peak value (not available in 2000-Series).
        /// </summary>
        [Mark10EnumType("?CW", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        RequestPeakClockwise,

        /// <summary>
        /// Requests the counter-clockwise peak value (not available in 2000-Series).
        /// </summary>
        [Mark10EnumType("?CCW", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        RequestPeakCounterClockwise,

        /// <summary>
        /// Requests the first peak value (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("?P1", new ModelType[] { ModelType.M7, ModelType.M7i })]
        RequestFirstPeak,


        /// <summary>
        /// Switches the measurement unit to lb.
        /// </summary>
        [Mark10EnumType("LB", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToLB,

        /// <summary>
        /// Switches the measurement unit to oz.
        /// </summary>
        [Mark10EnumType("OZ", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToOZ,

        /// <summary>
        /// Switches the measurement unit to kg.
        /// </summary>
        [Mark10EnumType("KG", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToKG,

        /// <summary>
        /// Switches the measurement unit to g.
        /// </summary>
        [Mark10EnumType("G", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToG,

        /// <summary>
        /// Switches the measurement unit to N.
        /// </summary>
        [Mark10EnumType("N", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToN,

        /// <summary>
        /// Switches the measurement unit to mN.
        /// </summary>
        [Mark10EnumType("MN", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToMN,

        /// <summary>
        /// Switches the measurement unit to kN.
        /// </summary>
        [Mark10EnumType("KN", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SwitchUnitToKN,

        /// <summary>
        /// Switches the measurement unit to lbft.
        /// </summary>
        [Mark10EnumType("LBFT", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToLbft,

        /// <summary>
        /// Switches the measurement unit to lbin.
        /// </summary>
        [Mark10EnumType("LBIN", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToLbin,

        /// <summary>
        /// Switches the measurement unit to ozin.
        /// </summary>
        [Mark10EnumType("OZIN", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToOzin,

        /// <summary>
        /// Switches the measurement unit to kgm.
        /// </summary>
        [Mark10EnumType("KGM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToKgm,

        /// <summary>
        /// Switches the measurement unit to kgmm.
        /// </summary>
        [Mark10EnumType("KGMM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToKgmm,

        /// <summary>
        /// Switches the measurement unit to gcm.
        /// </summary>
        [Mark10EnumType("GCM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToGcm,

        /// <summary>
        /// Switches the measurement unit to Nm.
        /// </summary>
        [Mark10EnumType("NM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToNM,

        /// <summary>
        /// Switches the measurement unit to Ncm.
        /// </summary>
        [Mark10EnumType("NCM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToNcm,

        /// <summary>
        /// Switches the measurement unit to Nmm.
        /// </summary>
        [Mark10EnumType("NMM", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        SwitchUnitToNmm,

        /// <summary>
        /// Switches the measurement unit to cof (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("COF", new ModelType[] { ModelType.M7, ModelType.M7i })]
        SwitchUnitToCof,

        /// <summary>
        /// Switches the measurement unit to cu (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("CU", new ModelType[] { ModelType.M7, ModelType.M7i })]
        SwitchUnitToCU,

        /// <summary>
        /// Enables the coefficient (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("COFE", new ModelType[] { ModelType.M7 })]
        EnableCoefficient,

        /// <summary>
        /// Disables the coefficient.
        /// </summary>
        [Mark10EnumType("COFD", new ModelType[] { ModelType.M7 })]
        DisableCoefficient,

        /// <summary>
        /// Enables the [current] user defined unit (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("CUE", new ModelType[] { ModelType.M7 })]
        EnableUserDefinedUnit,

        /// <summary>
        /// Disables the [current] user defined unit (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("CUD", new ModelType[] { ModelType.M7 })]
        DisableUserDefinedUnit,

        /// <summary>
        /// Sets the real-time mode.
        /// </summary>
        [Mark10EnumType("CUR", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ModeRealTime,

        /// <summary>
        /// Sets the peak tension mode.
        /// </summary>
        [Mark10EnumType("PT", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ModePeakTension,

        /// <summary>
        /// Sets the peak compression mode.
        /// </summary>
        [Mark10EnumType("PC", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ModePeakCompression,

        /// <summary>
        /// Clear the peak values.
        /// </summary>
        [Mark10EnumType("CLR", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ClearPeaks,

        /// <summary>
        /// Clears the display and the peak values.
        /// </summary>
        [Mark10EnumType("Z", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ClearDisplayAndPeak,

        /// <summary>
        /// Sets the peak clockwise mode (not available in 2000-Series).
        /// </summary>
        [Mark10EnumType("PCW", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        ModePeakClockwise,

        /// <summary>
        /// Sets the peak counter-clockwise mode (not available in 2000-Series).
        /// </summary>
        [Mark10EnumType("PCCW", new ModelType[] { ModelType.M5i, ModelType.M7i })]
        ModePeakCounterClockwise,

        /// <summary>
        /// Sets the first peak mode (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("FSPK", new ModelType[] { ModelType.M7, ModelType.M7i })]
        ModeFirstPeak,

        /// <summary>
        /// Sets the data collect mode (only available in 7-Series).
        /// </summary>
        [Mark10EnumType("CAPT", new ModelType[] { ModelType.M7, ModelType.M7i })]
        ModeDataCollect,


        /// <summary>
        /// Gets or sets the digital filter (smoothing interval is dependent on the force measurenment rate).
        /// </summary>
        [Mark10EnumType("FLTP", 0d, 50d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        FilterDigital,

        /// <summary>
        /// Sets the reading filter interval in seconds.
        /// </summary>
        [Mark10EnumType("FLTC", 0d, 10d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        FilterReadings,

        /// <summary>
        /// Transmits recorded data in memory via the RS232 port.
        /// </summary>
        [Mark10EnumType("MEM", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        TransmitMemory,

        /// <summary>
        /// Transmits statistical data in the memory via the RS232 port (only if statistics were enabled .)
        /// </summary>
        [Mark10EnumType("STA", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        TransmitStatistics,

        /// <summary>
        /// Clears the data memory.
        /// </summary>
        [Mark10EnumType("CLRMEM", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        ClearMemory,

        /// <summary>
        /// Removes the high setpoints.
        /// </summary>
        [Mark10EnumType("SPHD", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        DisableHighSetpoint,

        /// <summary>
        /// Removes the low setpoints.
        /// </summary>
        [Mark10EnumType("SPLD", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        DisableLowSetpoint,

        /// <summary>
        /// Sets the high setpoints.
        /// </summary>
        [Mark10EnumType("SPH", int.MinValue, int.MaxValue, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        EnableHighSetpoint,

        /// <summary>
        /// Sets the low setpoints.
        /// </summary>
        [Mark10EnumType("SPL", int.MinValue, int.MaxValue, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        EnableLowSetpoint,


        /// <summary>
        /// Interface output with or without setpoint information, setpoint values are transmitted from the product with the
        /// reading.
        /// </summary>
        [Mark10EnumType("FULL", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        InterfaceTransmithValueWithUnit,

        /// <summary>
        /// Changes the interface output format to numerical without units, setpoint values are transmitted
        /// from the product with the reading.
        /// </summary>
        [Mark10EnumType("NUM", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        InterfacTransmithValueWithoutUnit,

        /// <summary>
        /// This command helps switch the interface between the normal wait for a request mode to a mode where you can
        ///  get a continuous output of the load. 
        /// </summary>
        [Mark10EnumType("AOUT", 1d, 250d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        InterfaceTransmithContinious,

        /// <summary>
        /// Changing this parameter inverts the polarity of any loads returned from the product. Any highly compressive loads
        /// would then be represented as negative numbers and tensile loads would be represented as positive numbers
        /// </summary>
        [Mark10EnumType("IPOL", 0d, 1d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        InterfaceTransmithValueInvertPolarity,

        /// <summary>
        /// Changing this parameter back adds polarity information to the data. This command is not supported by the 
        /// DTMI, DFI-MNPI and DFI-MPIA Interface cards.
        /// </summary>
        [Mark10EnumType("OPOL", 0d, 1d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        InterfaceTransmithValueWithoutPolarity,


        /// <summary>
        /// Changing this parameter causes the instrument to transmit information in a Mitutoyo-compatible format. This is useful for connection to measurement systems.
        /// </summary>
        [Mark10EnumType("MIT", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        MitutoyoEnable,

        /// <summary>
        /// Disables the Mitutoyo mode.
        /// </summary>
        [Mark10EnumType("MITD", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        MitutoyoDisable,

        /// <summary>
        /// Returns the polarity to negative so polarity will be extracted from the Mitutoyo output.
        /// </summary>
        [Mark10EnumType("POL", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        MitutoyoTransmitWithPolarity,

        /// <summary>
        /// Removes the polarity from the Mitutoyo output.
        /// </summary>
        [Mark10EnumType("NPOL", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        MitutoyoTransmitWithoutPolarity,

        /// <summary>
        /// Enables printing via the RS232 connection to send data to the Mitutoyo unit. This is done when the MENT or MRTE
        /// command is sent over RS232. Not available if the unit is in display-only mode.
        /// </summary>
        [Mark10EnumType("PM", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        MitutoyoPrint,


        /// <summary>
        /// Enables averaging.
        /// </summary>
        [Mark10EnumType("A", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        AverageEnable,

        /// <summary>
        /// Disables averaging.
        /// </summary>
        [Mark10EnumType("AD", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        AverageDisable,

        /// <summary>
        /// Sets the averaging time in seconds.
        /// </summary>
        [Mark10EnumType("At{0}", 0.1, 300d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        AverageTime,

        /// <summary>
        /// Sets the initial delay in seconds.
        /// </summary>
        [Mark10EnumType("DEL", 0.1, 300d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        AverageInitialDelay,

        /// <summary>
        /// Sets the average trigger force.
        /// </summary>
        [Mark10EnumType("TRF", int.MinValue, int.MaxValue, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        AverageTriggerForce,

        /// <summary>
        /// Enables external trigger.
        /// </summary>
        [Mark10EnumType("ETH", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ExtTriggerHighEnable,

        /// <summary>
        /// Enables external trigger.
        /// </summary>
        [Mark10EnumType("ETL", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ExtTriggerLowEnable,

        /// <summary>
        /// Sets the external trigger high-low polarity.
        /// </summary>
        [Mark10EnumType("ETHL", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ExtTriggerEnableLowReading,

        /// <summary>
        /// Sets the external trigger low-high polarity.
        /// </summary>
        [Mark10EnumType("ETLH", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ExtTriggerEnableHighReading,

        /// <summary>
        /// Disables the external trigger. An external trigger can be sent as an input via the Digital IO.
        /// </summary>
        [Mark10EnumType("ETD", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        ExtTriggerDisable,


        /// <summary>
        /// Sets the digital output high of the specified bit.
        /// </summary>
        [Mark10EnumType("S", 0d, 3d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        OutputBitSet,

        /// <summary>
        /// Sets the digital output low of the specified bit.
        /// </summary>
        [Mark10EnumType("C", 0d, 3d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        OutputBitClear,

        /// <summary>
        /// Reads the digital output of the specified bit.
        /// </summary>
        [Mark10EnumType("R", 0d, 3d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        OutputBitRead,


        /// <summary>
        /// Reads the product name.
        /// </summary>
        [Mark10EnumType("RN", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        Read_Product,

        /// <summary>
        /// Reads the model name.
        /// </summary>
        [Mark10EnumType("RM", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        ReadModel,

        /// <summary>
        /// Reads the firmware version.
        /// </summary>
        [Mark10EnumType("RV", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        READ_FIRMWARE,

        /// <summary>
        /// Reads the serial number.
        /// </summary>
        [Mark10EnumType("RS", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i, ModelType.WT3_201M })]
        ReadSerial,


        /// <summary>
        /// Sets the automatic power-off in minutes.
        /// </summary>
        [Mark10EnumType("AOFF", 0d, 30d, new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SetAutoOff,

        /// <summary>
        /// Saves the current interface settings in permanent flash memory. This is required in conjunction with the settings changes for parameters marked "Need to Save Command". Settings changes can accumulate and must be saved before any power events. Otherwise, all settings prior to the last save command will be lost after a power event.
        /// </summary>
        [Mark10EnumType("SAVE", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        SaveSettings,

        /// <summary>
        /// Lists the current settings for parameters in DA3, DA7,, DT-M5i, DT-M7i, and FGRDi6. A list of parameters and responses is provided in the following sections.
        /// </summary>
        [Mark10EnumType("LIST", new ModelType[] { ModelType.M5, ModelType.M5i, ModelType.M7, ModelType.M7i })]
        RequestListWithCurrentSettings,


        /// <summary>
        /// Requests crosshead speed.
        /// </summary>
        [Mark10EnumType("a", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestSpeed,

        /// <summary>
        /// Sets the program units to imperial (in, in/min).
        /// </summary>
        [Mark10EnumType("b", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetUnitsImperial,

        /// <summary>
        /// Initiates operation in cycle mode according to the cycles set with command f below, or according to DC25's
        /// built-in jumpers.
        /// </summary>
        [Mark10EnumType("c", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandEnterCycleMode,

        /// <summary>
        /// Starts movement in the downward direction (counter-clockwise for rotary models).
        /// </summary>
        [Mark10EnumType("d", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandMoveDownCCW,

        /// <summary>
        /// Sets the speed of the test machine in millimeters per minute (mm/min).
        /// </summary>
        [Mark10EnumType("e", 0.02, 2300d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetSpeedMMPerMinute,

        /// <summary>
        /// Sets the speed of the test machine in inches per minute (in/min). Divide the DC40 speed by 2 for DC25D-D and
        /// serial-port programmable 'DC4060 models.
        /// </summary>
        [Mark10EnumType("e", 10d, 600d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetSpeedInchPerMinute,

        /// <summary>
        /// Sets the speed of the test machine in degree per seconds (°/s).
        /// </summary>
        [Mark10EnumType("e", 0.05, 90d, new ModelType[] { ModelType.DC40XX })]
        StandSetSpeedToDegPerSecond,

        /// <summary>
        /// Sets the number of cycles to complete before entering manual mode.
        /// </summary>
        [Mark10EnumType("f", 0d, 999999d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetCycle,

        /// <summary>
        /// Sets the lower limit to use with the g command in MM (-850 - 850).
        /// </summary>
        [Mark10EnumType("g", -850d, 850d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetLowerLimitMM,

        /// <summary>
        /// Sets the lower limit to use with the g command in Inch (-35 - 35).
        /// </summary>
        [Mark10EnumType("g", -35d, 35d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetLowerLimitInch,

        /// <summary>
        /// Sets the lower limit to use with the g command in Rev (-999999 - 999999).
        /// </summary>
        [Mark10EnumType("g", -999999d, 999999d, new ModelType[] { ModelType.DC40XX })]
        StandSetLowerLimitRev,

        /// <summary>
        /// Sets the lower limit to use with the g command in Deg (-9999999 - 999999).
        /// </summary>
        [Mark10EnumType("g", -9999999d, 999999d, new ModelType[] { ModelType.DC40XX })]
        StandSetLowerLimitDeg,

        /// <summary>
        /// Sets the upper limit to use with the h command in Inch (-35 - 35).
        /// </summary>
        [Mark10EnumType("h", -35d, 35d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetUpperLimitInch,

        /// <summary>
        /// Sets the upper limit to use with the h command in MM (-850 - 850).
        /// </summary>
        [Mark10EnumType("h", -850d, 850d, new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetUpperLimitMM,

        /// <summary>
        /// Sets the upper limit to use with the h command in Deg (-999999 - 999999).
        /// </summary>
        [Mark10EnumType("h", -999999d, 999999d, new ModelType[] { ModelType.DC40XX })]
        StandSetUpperLimitDeg,

        /// <summary>
        /// Sets the upper limit to use with the h command in Rev (-9999 - 9999).
        /// </summary>
        [Mark10EnumType("h", -9999d, 9999d, new ModelType[] { ModelType.DC40XX })]
        StandSetUpperLimitRev,

        /// <summary>
        /// Sets the program units to metric (mm, MM/min).
        /// </summary>
        [Mark10EnumType("i", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetUnitMetric,

        /// <summary>
        /// Moves the crosshead at the high speed setting established by the DC25 speed potentiometer.
        /// </summary>
        [Mark10EnumType("j", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetCrossheadToMaximalSpeed,

        /// <summary>
        /// Moves the crosshead at the low speed setting established by the DC25 speed potentiometer.
        /// </summary>
        [Mark10EnumType("k", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetCrossheadToMinimalSpeed,

        /// <summary>
        /// Initiates operation in travel-limit mode according to limits set with commands g and h above or according to
        /// DC25's built-in jumpers
        /// </summary>
        [Mark10EnumType("l", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandEnterTravelLimitMode,

        /// <summary>
        /// Initiates manual mode of operation.
        /// </summary>
        [Mark10EnumType("m", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandEnterManualMode,

        /// <summary>
        /// Requests current position and last gauge reading.
        /// </summary>
        [Mark10EnumType("n", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestTravelAndValue,

        /// <summary>
        /// Moves the crosshead under the speed regime selected by the adjustments of the front-panel potentiometer. Use
        /// with the commands a, e, f, i, and p.
        /// </summary>
        [Mark10EnumType("o", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandSetSpeedToProgrammed,

        /// <summary>
        /// Requests general status of the machine.
        /// </summary>
        [Mark10EnumType("p", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestStatus,

        /// <summary>
        /// Returns the cumulative number of cycles executed in cycle mode.
        /// </summary>
        [Mark10EnumType("q", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestCyclesCompleted,

        /// <summary>
        /// Returns the preset value of number of cycles to complete before entering manual mode.
        /// </summary>
        [Mark10EnumType("r", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestNumberOfSetCycles,

        /// <summary>
        /// Stops the currently active crosshead movement and forces the operation into manual mode.
        /// </summary>
        [Mark10EnumType("s", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandStop,

        /// <summary>
        /// Resets the cycle counter to 0.
        /// </summary>
        [Mark10EnumType("t", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandResetCycles,

        /// <summary>
        /// Starts movement in the upward direction (clockwise for rotary models).
        /// </summary>
        [Mark10EnumType("u", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandMoveUpCW,

        /// <summary>
        /// Requests the upper limit.
        /// </summary>
        [Mark10EnumType("v", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestUpperLimit,

        /// <summary>
        /// Requests the lower limit.
        /// </summary>
        [Mark10EnumType("w", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestLowerLimit,

        /// <summary>
        /// Requests current travel.
        /// </summary>
        [Mark10EnumType("x", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandRequestTravel,

        /// <summary>
        /// Resets the travel counter to 0.
        /// </summary>
        [Mark10EnumType("z", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandResetTravel,
        

        /// <summary>
        /// Gauge display sends the current unit of display to the master's receive buffer.
        /// </summary>
        [Mark10EnumType("A", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeDisplayUnit,

        /// <summary>
        /// Gauge toggles between normal mode and data collect mode (if in peak mode).
        /// </summary>
        [Mark10EnumType("F", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeTogglesNormalDataCollect,

        /// <summary>
        /// Gauge toggles between normal mode and peak mode.
        /// </summary>
        [Mark10EnumType("P", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeTogglesNormalPeak,

        /// <summary>
        /// Gauge puts M7-Series product into zero-all mode.
        /// </summary>
        [Mark10EnumType("R", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeZeroAllMode,

        /// <summary>
        /// Gauge transmits a reading to the gauge's receive buffer.
        /// </summary>
        [Mark10EnumType("S", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeSendCurrentReading,

        /// <summary>
        /// Gauge steps through units set in the gauge.
        /// </summary>
        [Mark10EnumType("U", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeStepsTroughUnits,

        /// <summary>
        /// Gauge sends the currently displayed reading to the master's receive buffer.
        /// </summary>
        [Mark10EnumType("?", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeSendCurrentDisplayed,

        /// <summary>
        /// Gauge enables continuous interface transmissions from the Gauge at a predetermined rate
        /// </summary>
        [Mark10EnumType("Y", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeEnableContiniousInterface,

        /// <summary>
        /// Gauge zeroes Peak clockwise and Peak counterclockwise (M7-Series ONLY). Or Peak tensile and Peak compressive
        /// force on (Series 500).
        /// </summary>
        [Mark10EnumType("Z", new ModelType[] { ModelType.DC4060, ModelType.DC40XX })]
        StandGaugeZeroPeaks,

        /// <summary>
        /// Opens the gauge transmit channel.
        /// </summary>
        [Mark10EnumType("/", new ModelType[] { ModelType.DC4060 })]
        StandOpenGaugeChannel,
        
        /// <summary>
        /// Closes the gauge transmit channel.
        /// </summary>
        [Mark10EnumType("\\", new ModelType[] { ModelType.DC4060 })]
        StandCloseGaugeChannel,
    }
}
