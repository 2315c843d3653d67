/*
 * Holds one tube's limits as read by TubeData: polarity, kV and mA maxima, and per-focus values.
 */
namespace XRV
{
    class Tube
    {
        public bool
            bipolar = false;

        public double
            maxKV = 0,
            maxMA = 0,
            smallFocus = 0,
            largeFocus = 0,
            smallMax = 0,
            largeMax = 0,
            smallPreheat = 0,
            largePreheat = 0;
    }
}
