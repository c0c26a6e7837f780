// Stands in for the DevExpress WinForms suite: mask manager kinds (named in mask settings).
namespace DevExpress.Data.Mask
{
    public abstract class MaskManager
    {
    }

    public class RegExpMaskManager : MaskManager
    {
    }

    public class RegularMaskManager : MaskManager
    {
    }

    public class NumericMaskManager : MaskManager
    {
    }
}
