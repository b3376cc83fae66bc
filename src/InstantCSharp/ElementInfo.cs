/*
 * Stores a named element with a number, a flag, start and end positions and an item list, all set
 * once by the constructor and read-only afterward.
 */
using System.Collections.Generic;

namespace InstantCSharp
{
	class ElementInfo : _g3169
    {
        public string Name {get; private set;}
        public int Number {get; private set;}
        public bool Flag {get; private set;}
        public int StartPosition {get; private set;}
        public int EndPosition {get; private set;}
        public List<_g4275> Items {get; private set;}

        public ElementInfo(string name, int number, List<_g4275> items, bool flag, int startPosition, int endPosition)
        {
            Name = name;
            Number = number;
            Flag = flag;
            StartPosition = startPosition;
            EndPosition = endPosition;
            // The caller's list is stored as is, not copied, so the caller's later changes to it
            // show here.
            Items = items;
        }
    }
}
