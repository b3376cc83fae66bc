/*
 * Holds the fixed keyword strings, method names and terminator lists used when working with LINQ
 * query text, plus helpers that build that text. QueryVariable records a name, whether it is a
 * range variable, a method and its arguments. AddName gathers the resulting identifiers without
 * duplicates, and AppendLet appends matching "let" clauses to a query string. IsBoundaryAfterLet
 * and IsEarliestPosition are position tests over the text. _g4408 exposes membership in
 * QueryTerminators.
 */
#nullable disable
using System.Collections.Generic;

internal static class _g4373
{
    private const string TempSelectInto = "tempSelectInto";

    private const string TempFrom = "tempFrom";

    private enum LinqClause
    {
        LINQSelect,
        LINQFrom,
        LINQWhere,
        LINQLet,
        LINQOrderBy,
        LINQJoin,
        LINQGroupJoin,
        LINQGroup,
        LINQNone
    }

    private static readonly string FromName = "From";

    private static readonly string IntoName = "Into";

    private static readonly string SelectName = "Select";

    private static readonly string OrderByName = "OrderBy";

    private static readonly string JoinName = "Join";

    private static readonly string FromClause = "from ";

    private static readonly string LetClause = "let ";

    private static readonly string WhereClause = "where ";

    private static readonly string OrderByClause = "orderby ";

    private static readonly string JoinClause = "join ";

    private static readonly string SelectCall = "Select(";

    private static readonly string WhereCall = "Where(";

    private static readonly string OrderCall = "Order(";

    private static readonly string GroupJoinCall = "GroupJoin(";

    private static readonly string JoinCall = "Join(";

    private static readonly string NullPrefix = "null ";

    private static readonly string GroupName = "Group";

    /// <summary>
    /// Entries are matched by exact string equality, so their case and spelling matter.
    /// </summary>
    private static readonly List<string> QueryMethodNames = new List<string>
        {
        FromName,
        SelectName,
        JoinName,
        "GroupJoin",
        GroupName,
        OrderByName,
        "OrderByDescending"
        };

    /// <summary>
    /// Some entries keep a trailing "(" or space, such as "Where(" and "ToList() ", so a bare word
    /// like "Where" will not match them.
    /// </summary>
    private static readonly List<string> SelectTerminators = new List<string>
        {
        SelectName,
        WhereCall,
        GroupName,
        JoinCall,
        GroupJoinCall,
        "ToList() ",
        IntoName
        };

    private static readonly List<string> SelectOrJoin = new List<string>
        {
        SelectName,
        JoinCall
        };

    /// <summary>
    /// Unlike the other terminator lists, this one has the lowercase "group" and neither GroupName
    /// nor IntoName.
    /// </summary>
    private static readonly List<string> GroupTerminators = new List<string>
        {
        SelectName,
        WhereCall,
        "group",
        JoinCall,
        GroupJoinCall,
        "ToList() "
        };

    private static readonly List<string> IntoTerminators = new List<string>
        {
        SelectName,
        WhereCall,
        GroupName,
        JoinCall,
        GroupJoinCall,
        "ToList() ",
        IntoName,
        "group"
        };

    /// <summary>
    /// Matches the same words as IntoTerminators except GroupName, so "Group" is not a terminator
    /// here but "group" is.
    /// </summary>
    private static readonly List<string> QueryTerminators = new List<string>
        {
        SelectName,
        WhereCall,
        JoinCall,
        GroupJoinCall,
        "ToList() ",
        IntoName,
        "group"
        };

    private static readonly string[] ExpressionStarts = new string[]
        {
        "(",
        "'",
        FromClause,
        "= ",
        ","
        };

    public static bool _g4408(string word)
    {
        // The match is exact and case-sensitive: "Select" returns true, while "select" or "Where"
        // without "(" returns false.
        return QueryTerminators.Contains(word);
    }

    private sealed class QueryVariable
    {
        /// <summary>
        /// Can be empty. An empty name makes AddName and AppendLet fall back to "Group" or to the
        /// method name.
        /// </summary>
        private readonly string _name;

        private readonly bool _isRangeVariable;

        private readonly string _method;

        private readonly string _arguments;

        public QueryVariable(string name, bool isRangeVariable, string method, string arguments)
        {
            this._name = name;
            this._isRangeVariable = isRangeVariable;
            this._method = method;
            this._arguments = arguments;
        }

        /// <summary>
        /// Updates current only for range variables. A non-range variable with a method adds an
        /// identifier to names and leaves current as it was. A variable with no method and no range
        /// flag changes nothing.
        /// </summary>
        public void AddName(ref string current, List<string> names)
        {
            if (this._isRangeVariable)
            {
                // A range-variable name whose length does not exceed Module1.bul is replaced by
                // "Group", which is added to names at most once.
                if (this._name.Length <= Module1.bul)
                {
                    current = "Group";
                    if (!names.Contains("Group"))
                        names.Add("Group");
                }
                else
                {
                    current = this._name;
                    if (!names.Contains(this._name))
                        names.Add(this._name);
                }
            }
            else if (this._method.Length > 0)
            {
                // An explicit name wins. Without one, the method name itself becomes the
                // identifier, mirroring the "let method = ..." form in AppendLet.
                if (this._name.Length > 0)
                {
                    if (!names.Contains(this._name))
                        names.Add(this._name);
                }
                else if (!names.Contains(this._method))
                {
                    names.Add(this._method);
                }
            }
        }

        /// <summary>
        /// Appends at most one "let" clause with a trailing space, so calls can be chained onto the
        /// same query string.
        /// </summary>
        public void AppendLet(ref string query, string source)
        {
            if (this._isRangeVariable)
            {
                // A range variable only gets a clause when it is unnamed and the source is not
                // already "Group". For example, source "g" appends "let Group = g ".
                if (this._name.Length == 0 && source != "Group")
                    query = query + "let Group = " + source + " ";
            }
            else if (this._method.Length > Module1.bum)
            {
                if (this._name.Length > 0)
                {
                    if (this._arguments.Length > 0)
                    {
                        query =
                            query +
                            "let " +
                            this._name +
                            " = " +
                            source +
                            "." +
                            this._method +
                            "(" +
                            this._arguments +
                            ") ";
                    }
                    else
                    {
                        query =
                            query +
                            "let " +
                            this._name +
                            " = " +
                            source +
                            "." +
                            this._method +
                            "() ";
                    }
                }
                else if (this._arguments.Length > 0)
                {
                    query =
                        query +
                        "let " +
                        this._method +
                        " = " +
                        source +
                        "." +
                        this._method +
                        "(" +
                        this._arguments +
                        ") ";
                }
                else
                {
                    query =
                        query +
                        "let " +
                        this._method +
                        " = " +
                        source +
                        "." +
                        this._method +
                        "() ";
                }
            }
        }
    }

    private static bool IsBoundaryAfterLet(string text, int index)
    {
        // When fewer characters remain than the length of "let ", the result is set by Module1.btx
        // instead of by inspecting the text.
        if (index + LetClause.Length >= text.Length)
            return Module1.btx != 0;

        // Skips spaces after "let " so that "let   x" is judged by the character 'x'.
        char next = StringAndCharUtilities.NextNonSpaceChar(text, index + LetClause.Length);
        // A character accepted by _g2519._g2607 makes the position not a boundary.
        if (_g2519._g2607(next))
            return false;

        // Member access, argument separators and brackets right after "let " mean it is not a
        // clause start. For example, "let (" returns false.
        return next != '.' && next != ',' && next != '(' && next != ')' && next != '{' && next != '}';
    }

    /// <summary>
    /// Each posN of -1 means that marker is absent and places no limit. Ties count as earliest,
    /// because only a strictly greater position fails.
    /// </summary>
    private static bool IsEarliestPosition(int position, int pos1,
        int pos2, int pos3, int pos4, int pos5, int pos6, int pos7, int pos8)
    {
        // The position must lie beyond Module1.bug before any comparison happens.
        if (position <= Module1.bug)
            return false;

        if (pos1 != -1 && position > pos1)
            return false;
        if (pos2 != -1 && position > pos2)
            return false;
        if (pos3 != -1 && position > pos3)
            return false;
        if (pos4 != -1 && position > pos4)
            return false;
        if (pos5 != -1 && position > pos5)
            return false;
        if (pos6 != -1 && position > pos6)
            return false;
        if (pos7 != -1 && position > pos7)
            return false;

        // Example: position 10 with pos2 15 and every other value -1 returns true. Changing pos2
        // to 8 returns false.
        return pos8 == -1 || position <= pos8;
    }
}
