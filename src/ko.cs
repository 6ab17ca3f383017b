/// <summary>
/// Empty internal class with no fields or methods, visible only within its own assembly.
/// </summary>
internal class ko
{
}
