/*
 * Attaches a token text and a kind to each EndChar member. The kind decides which brackets wrap
 * the text, and the three Is flags expose it, so exactly one flag is true on any instance.
 */
using System;

namespace EasyConnect.Common
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class EndCharAttribute : Attribute
    {
        public enum CharCommandType
        {
            Value,
            Comand,
            Variabel
        }

        private readonly CharCommandType _comandType;
        public string StringValue { get; }
        public bool IsCommand
        {
            get
            {
                if (this._comandType == CharCommandType.Comand) return true;
                else return false;
            }
        }
        public bool IsValue
        {
            get
            {
                if (this._comandType == CharCommandType.Value) return true;
                else return false;
            }
        }
        public bool IsVariabel
        {
            get
            {
                if (this._comandType == CharCommandType.Variabel) return true;
                else return false;
            }
        }
        public EndCharAttribute(string value, CharCommandType type)
        {
            this._comandType = type;
            // Commands get curly braces and the other two kinds get square ones. For example,
            // ("ENTER", Comand) gives "{ENTER}" and ("TEXT", Variabel) gives "[TEXT]", so in a
            // token string the bracket style alone marks a command.
            if (this._comandType == CharCommandType.Comand) this.StringValue = "{" + value + "}";
            else this.StringValue = "[" + value + "]";
        }
    }
}
