using System;

namespace PRIVOMEX
{
    /// <summary>
    /// The menus a page appears in, stored as a byte of flags. The admin form sums its ticked
    /// position boxes (1, 2, 4, 8 in box order); only the top and right menus are built from them.
    /// </summary>
    [Flags]
    public enum PositionInMenu : byte
    {
        Top = 1,
        Right = 2
    }
}
