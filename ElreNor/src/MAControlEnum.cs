/*
 * Declares two public enums: MACBorderStyle with sixteen border-style names, and AnimateType with
 * thirty numbered members.
 */
namespace ElreNor
{
    /// <summary>
    /// No explicit values are given, so the members count up from zero; None is 0 and SunkenOuter
    /// is 15.
    /// </summary>
    public enum MACBorderStyle
    {
        None,
        Dashed,
        Dotted,
        Inset,
        Outset,
        Solid,
        Adjust,
        Bump,
        Etched,
        Flat,
        Raised,
        RaisedInner,
        RaisedOuter,
        Sunken,
        SunkenInner,
        SunkenOuter
    }

    /// <summary>
    /// Values start at 0, so each member's value is one less than its number: Animator01 is 0 and
    /// Animator30 is 29.
    /// </summary>
    public enum AnimateType
    {
        Animator01,
        Animator02,
        Animator03,
        Animator04,
        Animator05,
        Animator06,
        Animator07,
        Animator08,
        Animator09,
        Animator10,
        Animator11,
        Animator12,
        Animator13,
        Animator14,
        Animator15,
        Animator16,
        Animator17,
        Animator18,
        Animator19,
        Animator20,
        Animator21,
        Animator22,
        Animator23,
        Animator24,
        Animator25,
        Animator26,
        Animator27,
        Animator28,
        Animator29,
        Animator30,
    }
}
