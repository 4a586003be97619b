/// <summary>
/// Five purchasable upgrade categories, numbered in declaration order from zero.
/// </summary>
public enum UpgradeType
{
    SalesDesk,
    SalesDecoration,
    StaffDecoration,
    StaffEnvironment,
    Bathroom
}
