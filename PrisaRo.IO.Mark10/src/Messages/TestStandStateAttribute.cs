/*
 * Attribute for enum fields that carries one resource string, set in the constructor.
 */
using System;

namespace PrisaRo.IO.Mark10.Messages
{
    [AttributeUsage(AttributeTargets.Field)]
    public class TestStandStateAttribute : Attribute
    {
        public string ResourceString
        {
            get; private set;
        }

        public TestStandStateAttribute(string resourceString)
        {
            ResourceString = resourceString;
        }
    }
}
