/*
 * Seasoning schedule kinds, with None as zero.
 */
namespace XRV
{
    public enum SeasoningType {None = 0, Monthly = 1, Weekly = 2, Daily = 3, Custom = 4};
}
