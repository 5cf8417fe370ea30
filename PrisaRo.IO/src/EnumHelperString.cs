/*
 * Attribute for enum fields that carries one string, set once through the constructor and
 * read-only afterward.
 */
using System;

namespace PrisaRo.IO
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumHelperString : Attribute
    {        
        public string LocalizedString { get; }

        public EnumHelperString(string locString)
        {
            LocalizedString = locString;
        }
        
    }
}
