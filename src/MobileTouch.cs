// Touch input for the mobile build: ProvinceDistrictManager.ForeignAndMassesActions.cs names it only in a `using static`; no member of it is used.
public class MobileTouch
{
}
