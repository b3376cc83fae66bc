/*
 * Holds per-scope flags, a name and a list of names. Clone gives the copy its own list, and Reset
 * clears the active and pending state along with the names.
 */
using System.Collections.Generic;

namespace InstantConversion
{
    internal sealed class ScopeState
    {
        private bool pending;

        public bool IsActive { get; private set; }

        public string Name { get; private set; }

        private bool handled;

        private List<string> names;

        private bool marked;

        public ScopeState Clone
        {
            get
            {
                ScopeState copy = (ScopeState)MemberwiseClone();
                // MemberwiseClone would share the list, so the copy gets the result of
                // CollectionCopy.Copy instead.
                copy.names = CollectionCopy.Copy<string>(names, null);
                return copy;
            }
        }

        public void Reset()
        {
            IsActive = Module1.bed != 0;
            pending = false;
            // names must be assigned before Reset runs, since Clear on a null list throws. Name,
            // handled and marked keep their values.
            names.Clear();
        }
    }
}
