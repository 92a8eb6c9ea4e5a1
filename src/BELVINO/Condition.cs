/*
 * Enum naming five states: in array, in object, not a property, property, value.
 */
namespace BELVINO
{
    enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
