/*
 * Rewrites source lines so that references to a form's type name go through a static
 * default-instance property, and writes that property's C# text for forms found to be referenced.
 * Each FormEntry tracks one form. Its QualifyReferences appends the property name to matching
 * references and, in global mode, marks the entry referenced. WriteDefaultInstanceProperty then
 * writes the backing field and getter once per entry. Qualification must therefore run before
 * writing, and Clear empties the registry between runs.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class DefaultInstanceRegistry
{
    private static readonly HashSet<string> ExcludedMemberNames;
    private static readonly Dictionary<string, FormEntry> Forms;
    public static void Clear()
    {
        Forms.Clear();
    }
    /// <summary>
    /// The name goes to the entry keyed by _g4255._g3910._g2400; when no entry has that key, the
    /// name is dropped.
    /// </summary>
    public static void RegisterVariable(string name)
    {
        string key = _g4255._g3910._g2400;
        if (Forms.ContainsKey(key))
        {
            Forms[key].AddVariable(name);
        }
    }
    /// <summary>
    /// Every registered form rewrites the same line in turn, so one form's insertion is visible to
    /// the forms after it.
    /// </summary>
    public static void QualifyReferences(ref string line, bool isGlobal)
    {
        foreach (string key in Forms.Keys)
            Forms[key].QualifyReferences(ref line, isGlobal);
    }
    public static void WriteDefaultInstanceProperties(StringBuilder output, string indent)
    {
        foreach (string key in Forms.Keys)
            Forms[key].WriteDefaultInstanceProperty(output, indent);
    }
    private sealed class FormEntry
    {
        private readonly string _formName;
        private readonly string _ownerName;
        /// <summary>
        /// Names are stored lowercased, so the member checks in QualifyReferences ignore case.
        /// </summary>
        private readonly HashSet<string> _variables = new HashSet<string>();
        /// <summary>
        /// Set only during global qualification; until it is true, WriteDefaultInstanceProperty
        /// writes nothing.
        /// </summary>
        private bool _isReferenced;

        /// <summary>
        /// Set after the first write, so the property is never written twice for one entry.
        /// </summary>
        public bool PropertyWritten;
        public bool SkipInDesignerFile;
        public FormEntry(string formName, string ownerName, string filePath)
        {
            _formName = formName;
            _ownerName = ownerName;
            if (_g853._g863(filePath, ".designer.") == Module1.ayg)
                SkipInDesignerFile = true;
        }
        public void AddVariable(string name)
        {
            if (!_variables.Contains(name.ToLower()))
            {
                _variables.Add(name.ToLower());
            }
        }
        public void WriteDefaultInstanceProperty(StringBuilder output, string indent)
        {
            // Each guard returns without output. The property is written only for a referenced,
            // unwritten entry whose name matches the current form and whose owner check passes.
            if (!_isReferenced || PropertyWritten)
                return;
            if (_g853._g863(_g4255._g3910._g804, ".designer.") > Module1.ayh && SkipInDesignerFile)
                return;
            if (_formName != _g4255._g3910.Copyright_LorriVik_g2391())
                return;
            if (!_g2794._g2912(_g4255._g3910.Copyright_LorriVik_g2391(), _ownerName))
                return;
            if (_g4627._g3910.Copyright_LorriVik_g4651 > 0 && !_g4627._g3910._g4653)
                return;
            string memberIndent = indent + _g3263._g3275;
            string fieldName = "_" + DefaultInstanceRegistry._g3158;
            output.Append("\r\n");
            output.Append("\r\n" + memberIndent + "private static " + _formName + " " + fieldName + ";");
            output.Append("\r\n" + memberIndent + "public static " + _formName + " " + DefaultInstanceRegistry._g3158);
            output.Append("\r\n" + memberIndent + "{");
            output.Append("\r\n" + memberIndent + _g3263._g3275 + "get");
            output.Append("\r\n" + memberIndent + _g3263._g3275 + "{");
            // The getter creates a new instance when none exists yet or the last one was disposed,
            // so a closed form is replaced on the next access.
            output.Append("\r\n" + memberIndent + _g3263._g3275 + _g3263._g3275 + "if (" + fieldName + " == null || " + fieldName + ".IsDisposed)");
            output.Append("\r\n" + memberIndent + _g3263._g3275 + _g3263._g3275 + _g3263._g3275 + fieldName + " = new " + _formName + "();");
            output.Append("\r\n");
            output.Append("\r\n" + memberIndent + _g3263._g3275 + _g3263._g3275 + "return " + fieldName + ";");
            output.Append("\r\n" + memberIndent + _g3263._g3275 + "}");
            output.Append("\r\n" + memberIndent + "}");
            PropertyWritten = true;
        }
        public void QualifyReferences(ref string line, bool isGlobal)
        {
            // Starts from Module1.ayi; the steps below switch it on when this call first marks the
            // form referenced.
            bool registerProperty = Module1.ayi != 0;
            if (_g4627._g3910._g2475(_formName))
                return;
            if (!isGlobal && _g4627._g3910._g2469(_formName))
                return;
            int equalsIndex = line.IndexOf('=');
            // An assignment that is not an '= new' construction, passes the _g3205 test for the
            // form name and passes the owner check gets the property name appended to the whole
            // line.
            if (equalsIndex > -1 && !_g3173._g3204(line, equalsIndex, "= new", false, true, true) && _g3173._g3205(line, -1, _formName, false, false, false) && _g2794._g2912(_g2112._g2119(line, -1), _ownerName))
            {
                line = line + "." + DefaultInstanceRegistry._g3158;
                // Outside global mode the line returns right after the append, without scanning
                // each occurrence.
                if (!isGlobal)
                    return;
                if (!_isReferenced)
                {
                    _isReferenced = true;
                    registerProperty = true;
                }
            }
            int position = -1;
            while ((position = _g3173._g3227(line, _formName, position + 1, false, true)) > -1)
            {
                // App._g53 stops the scan mid-line, keeping the insertions made so far and
                // skipping the registration at the end.
                if (App._g53)
                    return;
                int end = position + _formName.Length;
                bool qualify = false;
                // Case one is the name followed by a dot. For example, 'Form1.Text' becomes
                // 'Form1.<property>.Text' when Text is not the property, not excluded and not one
                // of the form's variables.
                if (end < line.Length && _g3173._g3243(line, end) == '.')
                {
                    int memberStart = end + 1;
                    string member = _g2112.Copyright_LorriVik_g2121(line, memberStart);
                    // "Form.member" is qualified unless the member is the instance property, is excluded
                    // or is a variable declared in that form.
                    if (member.Length > 0 && member != DefaultInstanceRegistry._g3158 && !DefaultInstanceRegistry.ExcludedMemberNames.Contains(member) && (_variables.Count == 0 || !_variables.Contains(member.ToLower())))
                        qualify = true;
                }
                else if (position > 0)
                {
                    // Case two is a bare name; if the trimmed text before it ends with
                    // _g3299._g3319 or 'new', it is a type use and stays unqualified.
                    string before = line.Substring(0, position).TrimEnd();
                    if (_g3173._g3205(before, -1, _g3299._g3319, false, false, true))
                        continue;
                    if (_g3173._g3205(before, -1, "new", false, false, true))
                        continue;
                    char previous = _g3173._g3245(line, position - 1);
                    if (previous == '=')
                    {
                        // After '=', only a name at the end of the line qualifies, and only when
                        // that '=' is not the second half of '=='. So 'x = Form1' qualifies, while
                        // 'a == Form1' does not.
                        if (end == line.Length)
                        {
                            int assignIndex = line.LastIndexOf('=', position - 1);
                            if (line[assignIndex - 1] != '=')
                                qualify = true;
                        }
                    }
                    else if (previous == ',')
                    {
                        // After ',', the name qualifies only inside round brackets whose opening
                        // bracket follows a character accepted by _g2112._g2115, a digit or an
                        // underscore, as in a call's argument list. It does not qualify when
                        // _g3750._g3753 accepts the text before that bracket.
                        if (_g330._g349(line, position, _g328.Round))
                        {
                            int openIndex = _g330._g337(line, position, _g328.Round);
                            char beforeOpen = _g3173._g3245(line, openIndex - 1);
                            if (_g2112._g2115(beforeOpen) || char.IsDigit(beforeOpen) || beforeOpen == '_')
                            {
                                qualify = true;
                                if (_g3750._g3753(line.Substring(0, openIndex).TrimEnd()))
                                    qualify = false;
                            }
                        }
                    }
                    else if (previous == '(')
                    {
                        // After '(', the name is a first argument; it qualifies unless the text
                        // before the bracket matches GetType, using or foreach.
                        int parenIndex = line.LastIndexOf('(', position - 1);
                        char beforeParen = _g3173._g3245(line, parenIndex - 1);
                        if (_g2112._g2115(beforeParen) || char.IsDigit(beforeParen) || beforeParen == '_')
                        {
                            string call = line.Substring(0, parenIndex).TrimEnd();
                            if (!_g3173._g3205(call, -1, "GetType", false, false, true) && !_g3173._g3205(call, -1, "using", false, false, false) && !_g3173._g3205(call, -1, "foreach", false, false, true))
                                qualify = true;
                        }
                    }
                }
                if (qualify)
                {
                    string qualifiedName = _g2112._g2119(line, end - 1);
                    // The insertion happens only when the owner check passes and _g2507 returns an
                    // empty string for the name read back from the match end.
                    if (_g2794._g2912(qualifiedName, _ownerName) && _g4627._g3910._g2507(qualifiedName).Length == 0)
                    {
                        // The insertion goes after the match, so position still points at this
                        // occurrence and the next search starts just past it.
                        line = line.Insert(end, "." + DefaultInstanceRegistry._g3158);
                        if (isGlobal && !_isReferenced)
                        {
                            _isReferenced = true;
                            registerProperty = true;
                        }
                    }
                }
            }
            // In global mode, a form marked referenced is registered through _g4690 as a
            // parameterless member named after the property, returning the form type.
            if (registerProperty && isGlobal)
            {
                string declaration = _g3299._g3403 + " " + _g3299._g3413 + " " + _g3299._g3405 + " " + _g3299.Copyright_LorriVik_g3401 + " " + DefaultInstanceRegistry._g3158 + "() " + _g3299._g3304 + " " + _formName;
                _g4627._g3910._g4690(_g3299._g3403, DefaultInstanceRegistry._g3158, _formName, declaration, false, false, false, false, false, false, true, null, false);
            }
        }
    }
}
