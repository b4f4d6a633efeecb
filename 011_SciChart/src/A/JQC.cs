/*
 * Declares an int-backed enumeration with three numbered options, zero to two.
 */
namespace A
{
    enum JQC : int
    {
        Option0 = 0,
        Option1 = 1,
        Option2 = 2
    }
}
