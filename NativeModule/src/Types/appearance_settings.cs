// appearance_settings: the enums that Module1 names.
namespace appearance_settings
{
    internal enum eAppearanceSettings { }
}
