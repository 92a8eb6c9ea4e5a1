/*
 * Parameterless delegate that returns a new IJsonWrapper.
 */
using LitJson;

namespace BELVINO
{
    public delegate IJsonWrapper WrapperFactory();
}
