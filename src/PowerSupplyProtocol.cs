namespace XRV.PowerSupply
{
    /// <summary>
    /// Framing of the unit's protocol: STX, payload, checksum, ETX. Commands and replies fit in
    /// the buffer sizes below.
    /// </summary>
    static class ProtocolType
    {
        public const byte StartChar = 0x02;
        public const byte EndChar = 0x03;
        public const int InBufferSize = 128;
        public const int OutBufferSize = 128;
    }
}
