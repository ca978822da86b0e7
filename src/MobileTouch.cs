// Touch input for the mobile build: ProvinceDistrictManager.8.cs names it only in a `using static`; no member of it is used.
public class MobileTouch
{
}
