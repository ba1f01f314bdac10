/*
 * Query match modes; Equal is 0, the default, followed by Closest and four ordering comparisons.
 */
namespace TorreVio
{
    public enum QueryMatch
    {
        Equal,
        Closest,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual
    }
}
