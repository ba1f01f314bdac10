/*
 * Public callback taking one string; the @ lets the keyword serve as the parameter name.
 */
namespace TorreVio
{
    public delegate void StringHandler(string @string);
}
