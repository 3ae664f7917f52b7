/*
 * Lists the six looks the custom controls switch between while painting.
 */
using System.Drawing.Drawing2D;

namespace ElreNor
{
    public enum State
    {
        MouseEnter = 1,
        MouseLeave = 2,
        MouseDown = 3,
        MouseUp = 4,
        Disable = 5,
        Enable = 6

    }
}
