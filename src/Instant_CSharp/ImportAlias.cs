/*
 * Holds an immutable namespace, alias and global flag. Instances are created only through
 * AddIfMissing, which appends a new entry unless an existing one already names it.
 */
using System.Collections.Generic;

namespace Instant_CSharp
{
    public sealed class ImportAlias
    {
        private readonly string namespaceName;
        private readonly string alias;
        private readonly bool isGlobal;

        private ImportAlias(string namespaceName, string alias, bool isGlobal)
        {
            this.namespaceName = namespaceName;
            this.alias = alias;
            this.isGlobal = isGlobal;
        }

        public void GetValues(out string namespaceName, out string alias, out bool isGlobal)
        {
            namespaceName = this.namespaceName;
            alias = this.alias;
            isGlobal = this.isGlobal;
        }

        /// <summary>
        /// An existing entry whose namespace is longer than MinimumAliasLength blocks the add when
        /// that namespace equals the new namespace or the new alias. Otherwise, a non-empty
        /// existing alias blocks it when it equals either one. An entry with a short namespace and
        /// an empty alias never blocks, and all comparisons are case-sensitive.
        /// </summary>
        public static void AddIfMissing(List<ImportAlias> aliases, string namespaceName, string alias, bool isGlobal)
        {
            foreach (ImportAlias existing in aliases)
            {
                if (existing.namespaceName.Length > Module1.MinimumAliasLength)
                {
                    if (existing.namespaceName == namespaceName || existing.namespaceName == alias)
                    {

                        return;
                    }
                }
                else if (existing.alias.Length > 0)
                {
                    if (existing.alias == alias || existing.alias == namespaceName)
                    {

                        return;
                    }
                }
            }

            aliases.Add(new ImportAlias(namespaceName, alias, isGlobal));
        }
    }
}
