namespace Welsatro.Shared.Enums;

public enum DeviceType
{
    PC = 0,
    Laptop = 1,
    Physical = 2,
    Virtual = 3
}
