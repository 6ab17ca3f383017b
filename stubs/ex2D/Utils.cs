// Stand-in for the ex2D plug-in: only its namespace ex2D.Utils, which a script names in a using.
namespace ex2D.Utils
{
}
