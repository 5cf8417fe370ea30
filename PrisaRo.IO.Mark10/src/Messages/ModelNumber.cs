/*
 * Message for replies starting with "Model" or "Serie". It stores the whole line, and Number
 * returns the text from two characters past the first colon, so "Model: AB12" gives "AB12".
 */
namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts("Model")]
    [Accepts("Serie")]
    public class ModelNumber : Message
    {
        public string Model { get; private set; }
        public string Number
        {
            get { return Model.Substring(Model.IndexOf(':') + 2, Model.Length - Model.IndexOf(':') - 2); }
        }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetModelNumber");

            Model = (string)function.Invoke(paket, null);
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
