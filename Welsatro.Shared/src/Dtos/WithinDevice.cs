namespace Welsatro.Shared.Dtos;

/// <summary>
/// The devices registered for one activation: up to five slots, each with its key, info, type and in-use flag.
/// </summary>
public class WithinDevice
{
    public int? Id { get; set; }
    public int? ActivationId { get; set; }
    public int? UserId { get; set; }
    public int? SerialKeyId { get; set; }
    public string? Device1Key { get; set; }
    public string? Device1Info { get; set; }
    public int? Device1Type { get; set; }
    public bool? IsDevice1InUse { get; set; }
    public string? Device2Key { get; set; }
    public string? Device2Info { get; set; }
    public int? Device2Type { get; set; }
    public bool? IsDevice2InUse { get; set; }
    public string? Device3Key { get; set; }
    public string? Device3Info { get; set; }
    public int? Device3Type { get; set; }
    public bool? IsDevice3InUse { get; set; }
    public string? Device4Key { get; set; }
    public string? Device4Info { get; set; }
    public int? Device4Type { get; set; }
    public bool? IsDevice4InUse { get; set; }
    public string? Device5Key { get; set; }
    public string? Device5Info { get; set; }
    public int? Device5Type { get; set; }
    public bool? IsDevice5InUse { get; set; }
}
