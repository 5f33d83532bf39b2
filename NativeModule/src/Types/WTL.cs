// WTL: the empty native structs (reached by raw offsets) that Module1 names.
namespace WTL
{
    internal struct aaf { }
    internal struct aal { }
    internal struct ahc { }
    internal struct BrushObjectHolder { }
    internal struct ButtonBaseCore { }
    internal struct ButtonBaseHolder { }
    internal struct CAppModule { }
    internal struct CButtonEx { }
    internal struct ClipRegionHolder { }
    internal struct CRect { }
    internal struct CStaticDataInitCriticalSectionLock { }
    internal struct CTheme { }
    internal struct FontHandleHolder { }
    internal struct FontObjectHolder { }
    internal struct PenObjectHolder { }
    internal struct ve { }
    internal struct vo { }
    internal struct vp { }
    internal struct vr { }
    internal struct vt { }
    internal struct wx { }
    internal struct zv { }
}
