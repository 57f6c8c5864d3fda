namespace IED.Protocols.FT3
{
    /// <summary>
    /// FT3 command: its code in the request frame and a description for the user.
    /// </summary>
    public class Command
    {
        public byte Code { get; private set; }

        public string Description { get; private set; }

        public Command(byte code, string description)
        {
            Code = code;
            Description = description;
        }
    }
}
