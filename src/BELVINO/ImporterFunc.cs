/*
 * Delegates that convert an input into a value, either untyped or generic over TJson and TValue.
 */
namespace BELVINO
{
    delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
