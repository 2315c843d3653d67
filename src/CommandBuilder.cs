using System.Text;

namespace XRV
{
    /// <summary>
    /// Builds one frame for the unit: STX, address, code, arguments, checksum, ETX. The code and
    /// arguments are sent as written, so "98," with "0," gives the payload "98,0,".
    /// </summary>
    public class CommandBuilder
    {
        private string address;

        public CommandBuilder(string boardAddress)
        {
            address = boardAddress;
        }

        public byte[] BuildCommand(string code)
        {
            return BuildCommand(code, "");
        }

        /// <summary>
        /// The frame sits at the head of an OutBufferSize array; the bytes after ETX stay zero.
        /// The checksum is the one Communications.MessageIntegrity checks.
        /// </summary>
        public byte[] BuildCommand(string code, string args)
        {
            byte[] payload = Encoding.ASCII.GetBytes(address + code + args);
            byte[] frame = new byte[PowerSupply.ProtocolType.OutBufferSize];
            int sum = 0;

            frame[0] = PowerSupply.ProtocolType.StartChar;
            for (int i = 0; i < payload.Length; i++)
            {
                frame[i + 1] = payload[i];
                sum += payload[i];
            }
            frame[payload.Length + 1] = (byte)(((0x100 - sum) & 0x3F) | 0x40);
            frame[payload.Length + 2] = PowerSupply.ProtocolType.EndChar;
            return frame;
        }
    }
}
