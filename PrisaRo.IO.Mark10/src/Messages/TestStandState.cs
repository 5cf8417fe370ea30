namespace PrisaRo.IO.Mark10.Messages
{
    /// <summary>
    /// Represents the current status of the test stand.
    /// </summary>
    public enum TestStandState
    {
        /// <summary>
        /// None/Invalid.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandNone")]
        None = 0,

        /// <summary>
        /// Crosshead is moving up.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCrossheadMovingUp")]
        CrosshadMovingUp = 1,

        /// <summary>
        /// Crosshead is moving down
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCrossheadMovingDown")]
        CrossheadMovingDown = 2,

        /// <summary>
        /// Turn Table is moving clock wise.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCrossheadMovingCW")]
        CrossheadMovingCW = 3,

        /// <summary>
        /// Turn Table is moving counter clock wise.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCrossheadMovingCCW")]
        CrossheadMovingCcw = 4,

        /// <summary>
        /// Crosshead is stopped.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCrossheadStopped")]
        CrossheadStopped = 5,

        /// <summary>
        /// Cycle mode.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandCycleMode")]
        CycleMode = 6,

        /// <summary>
        /// Travel Limit Mode.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandLimitMode")]
        LimitMode = 7,

        /// <summary>
        /// Manual mode.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandManualMode")]
        ManualMode = 8,

        /// <summary>
        /// Crosshead is at upper limit.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandAtUpperLimit")]
        CrossheadAtUpperLimit = 9,

        /// <summary>
        /// Crosshead is at lower limit.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandAtLowerLimit")]
        CrossheadAtLowerLimit = 10,

        /// <summary>
        /// Turn Table is at CCW limit.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandAtCCWLimit")]
        CrossheadAtCcwLimit = 11,
        
        /// <summary>
        /// Turn Table is at CW limit.
        /// </summary>
        [TestStandStateAttribute("Application_TestStandAtCWLimit")]
        CrossheadAtCWLimit = 12,
    }
}
