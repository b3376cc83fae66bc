/*
 * Records one named scope found at a text position: the members, imports and aliases collected for
 * it, plus at most one child scope. Callers fill the lists through the Add methods or the public
 * lists directly, and each member overload builds a ScopeMember with its own fixed flags and
 * positions.
 */
using System.Collections.Generic;
using static Instant_CSharp.Module1;

namespace Instant_CSharp
{
    internal sealed class CodeScope : ScopeBase
    {
        public readonly List<ScopeMember> Members = new List<ScopeMember>();
        public readonly List<string> Imports = new List<string>();
        public readonly HashSet<NamedPosition> Aliases = new HashSet<NamedPosition>();
        public readonly ScopeKind Kind;

        public CodeScope(string name, int position, ScopeKind kind)
        {
            Name = name;
            Position = position;
            Kind = kind;
        }

        public CodeScope ChildScope { get; private set; }

        /// <summary>
        /// Each call replaces any earlier child, so only the most recently created child scope is
        /// kept, and its kind always comes from the shared default rather than from this scope.
        /// </summary>
        public void CreateChildScope(string name, int position)
        {
            ChildScope = new CodeScope(name, position, (ScopeKind)Module1.DefaultScopeKind);
        }

        public int Position { get; private set; }

        public string Name { get; private set; }

        public void AddAlias(string name, int position)
        {
            Aliases.Add(new NamedPosition(name, position));
        }

        public void AddImport(string name)
        {
            Imports.Add(name);
        }

        public void AddMember(ScopeMember member)
        {
            Members.Add(member);
        }

        /// <summary>
        /// The initializer only decides a has-initializer flag, true when it has at least one
        /// character. It must not be null, because its Length is read.
        /// </summary>
        public void AddMember(string name, bool isShared, int start, int end, string initializer, MemberKind kind, bool isPartial)
        {
            Members.Add(new ScopeMember(name, Module1.DefaultMemberFlag != 0, false, isShared, start, end, false, (initializer.Length > 0), kind, isPartial));
        }

        public void AddNestedType(string name, string initializer, MemberKind kind)
        {
            Members.Add(new ScopeMember(name, Module1.NestedTypeMemberFlag != 0, true, false, 0, 0, false, (initializer.Length > 0), kind, false));
        }

        public void AddExternalMember(string name, string initializer, MemberKind kind)
        {
            Members.Add(new ScopeMember(name, Module1.ExternalMemberFlag != 0, false, false, 0, 0, false, (initializer.Length > 0), kind, false));
        }
    }
}
