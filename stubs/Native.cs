// Stand-in for the native (C++) types of AutoCAD and AutoCAD Architecture that this project names:
// opaque structs, handled only through pointers, and the host's boundary type enum.
public struct AcRxClass
{
}

public struct AecGeProfile
{
}

public struct AecGeRing
{
}

public enum AecSpaceOffsetBoundaryType
{
    kNet,
    kGross,
    kUsable
}

namespace AModeler
{
    public struct Body
    {
    }
}
