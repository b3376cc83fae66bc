/*
 * Exposes a reference's name, version, path and kind as read-only values. GetValues returns them
 * in name, version, path order, which differs from the property order.
 */
using System;

namespace Instant_CSharp
{
    internal class ReferenceDescriptor
    {
        public readonly bool IsValid;

        protected string Name { get; private set; }

        protected string Path { get; private set; }

        protected string Version { get; private set; }

        protected ReferenceKind StoredKind { get; private set; }

        public void GetValues(out string name, out string version, out string path)
        {
            name = Name;
            version = Version;
            path = Path;
        }

        public ReferenceKind Kind
        {
            get { return StoredKind; }
        }
    }
}
