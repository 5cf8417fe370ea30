/*
 * Attribute placed, possibly several times, on enum fields. Each instance gives a command text,
 * whether the command takes a parameter with a min–max range, and the model types it applies to.
 * With a parameter, a "{0}" placeholder is appended to the text so the value can be formatted in.
 */
using System;
using System.Collections.ObjectModel;

namespace PrisaRo.IO.Mark10.Commands
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public sealed class Mark10EnumType : Attribute
    {
        private readonly ModelType[] _types;
        public string Value { get; private set; }
        public bool HasParam { get; private set; }
        public double Min { get; private set; }
        public double Max { get; private set; }

        public Collection<ModelType> Types
        {
            get
            {
                // Builds a new wrapper around the same array on each call; it does not copy the
                // elements.
                return new Collection<ModelType>(_types);
            }
        }

        public Mark10EnumType(string command, double min, double max, ModelType[] types)
        {
            _types = types;
            Value = command + "{0}";
            Min = min;
            Max = max;
            HasParam = true;
        }

        public Mark10EnumType(string command, ModelType[] types)
        {
            _types = types;
            Value = command;
            // Min and Max stay zero for parameterless commands.
            HasParam = false;
        }
    }
}
