/// <summary>
/// Constant company and product names for the program.
/// </summary>
class ProductInfo
{
    public const string Company = "Contoso Instruments";
    public const string Product = "USPConf";
}
