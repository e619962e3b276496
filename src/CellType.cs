/// <summary>
/// How a daily reward cell looks: a normal cell or a large one.
/// </summary>
public enum CellType
{
    Normal,
    Large
}
