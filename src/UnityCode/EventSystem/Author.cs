/*
 * Attribute for classes and structs that records a name passed to the constructor and a Version
 * number that starts at 1 and can be set by a named argument.
 */
namespace sydaVio
{
    [System.AttributeUsageAttribute(System.AttributeTargets.Class | System.AttributeTargets.Struct)]
    public sealed class Author:System.Attribute
    {
        public double Version;

        private string _name;

        public Author(string name)
        {
            _name = name;
            Version = 1;
        }
    }
}
