/*
 * Holds a reflected member, whether it is a field, and its Type.
 */
using System;
using System.Reflection;
namespace BELVINO
{
    struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }
}
