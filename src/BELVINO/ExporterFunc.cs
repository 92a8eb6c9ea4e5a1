/*
 * Delegates that write an object to a JsonWriter, either untyped or generic.
 */
using LitJson;

namespace BELVINO
{
    delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
