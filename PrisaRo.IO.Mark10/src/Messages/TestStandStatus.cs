/*
 * Message for replies starting with "U", "D" or "S". Accept gets the token states from the packet
 * and assigns them by position: the crosshead first, the mode second, and the limit switch third
 * when present.
 */
namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts("U")]
    [Accepts("D")]
    [Accepts("S")]
    public class TestStandStatus : Message
    {
        public TestStandState CrossheadStatus { get; private set; }
        public TestStandState OperatingMode { get; private set; }
        public TestStandState LimitSwitchStatus { get; private set; }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetTestStandState");

            TestStandState[] state = (TestStandState[])function.Invoke(paket, null);

            CrossheadStatus = state[0];
            // At least two tokens are needed; a one-token reply makes this index throw.
            OperatingMode = state[1];

            if (state.Length > 2)
            {
                LimitSwitchStatus = state[2];
            }
            else
            {
                LimitSwitchStatus = TestStandState.None;
            }
        }
    }
}
