/// <summary>
/// A mutable value type that pairs a row number with a column number as one grid position.
/// </summary>
internal struct CellIndex
{
    public int Row;
    public int Column;
}
