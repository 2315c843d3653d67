using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Collects raw bytes from add and hands back one packet per remove call, each ending at
    /// EndChar. It can hold at most 300 bytes.
    /// </summary>
    class Buffer
    {
        const short BUFFER_SIZE = 300;	//max buffer size

        int start;		//start of data stored in buffer
        int end;		//end of data stored in buffer

        byte[] buffer = new byte[BUFFER_SIZE];

        public Buffer()
        {
            start = 0;		//init variables start and end
            end = 0;
        }
        

        /* check the correctly combined packet for serial comm or usb data
         * by looking up start char and end char and correct order
         */
        public bool testData(byte[] data)
        {
            // Fails only when a second start char comes before an end char. An end char with no
            // start, or a start with no end, still passes.
            bool hadStart = false;
            
            for (int x = 0; x < data.Length; x++)
            {
                if (data[x] == PowerSupply.ProtocolType.StartChar) // contains a start char
                {
                    if (hadStart)
                        return false;     //we shouldn't have 2 start chars
                    hadStart = true;
                }

                if (data[x] == PowerSupply.ProtocolType.EndChar)// contains and end char
                {
                    hadStart = false; 
                }

            }

            return true;
        }


        /* add input data to the buffer
        * if the packet is complete, remove the data for parsing
        */
        public void add(byte[] data, int size)
        {
            try {
                // If end + size goes past 300, this throws. The message is shown and end stays the
                // same, so that chunk is dropped.
                Array.Copy(data, 0, buffer, end, size);
                end = size + end;
            } catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        } //method add



        public byte[] remove()
        {
            byte[] returnData = null;

            try {
                for (int x = start; x < end; x++)
                {
                    if (buffer[x] == PowerSupply.ProtocolType.EndChar)
                    {
                        // The result is always InBufferSize long, and any bytes after the packet
                        // stay zero; a longer packet is cut to that length and passed over.
                        returnData = new byte[PowerSupply.ProtocolType.InBufferSize];

                        Array.Copy(buffer, start, returnData, 0, Math.Min(x + 1 - start, returnData.Length));
                        start = x + 1;

                        // Once every stored byte has been consumed, both indices go back to zero
                        // so the next add writes from the head.
                        if (start == end)
                        {
                            start = end = 0;
                            Array.Clear(buffer, 0, buffer.Length);
                        }
                        break;
                    }

                }

                // No end char yet, so the partial packet is slid to index 0 to make room. Example:
                // start 40, end 55 moves 15 bytes to 0..14, and end becomes 15.
                if (returnData == null && start != 0) //should not happen
                {
                    //move data to head of buffer because it doesn't have an end char
                    Array.Copy(buffer, start, buffer, 0, end - start);
                    end -= start;
                    start = 0;

                    Array.Clear(buffer, end, buffer.Length - end);
                }
            } catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            return returnData;
        } //method remove
    }
}
