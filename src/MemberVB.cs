/*
 * A VB member that rewrites references to itself in a line by calling ConvertAllReferences with a
 * scope chosen per call. Field and local conversions both use ClassFields scope with
 * containerName. ConvertReferences uses CompanyClass scope for class-level members and
 * UserDefinedClass scope for module or class members. CreateCopy and ReloadSourceFile follow the
 * same steps as their MemberBase counterparts.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;

internal sealed partial class MemberVB : VbDeclaration
{
    private readonly MemberBase baseMember;
    public readonly bool IsShadows = false, IsOverloads = false, IsOverrides = false, IsMustOverride = false, IsNotOverridable = false, IsOverridableMember = false;

    public DeclarationInfo Declaration { get; private set; }

    public string DeclaredType { get; private set; }

    new public MemberVB Copy
    {
        get { return (MemberVB)base.Copy; }
    }

    /// <summary>
    /// Copies source through Copy and then stamps the copy with the new text, file name and line
    /// number, appending line to its Lines.
    /// </summary>
    public static MemberVB CreateCopy(MemberVB source, string text,
        int lineNumber, string fileName, string line)
    {
        var member = source.Copy;
        member.Lines.Add(line);
        member.Text = text;
        member.FileName = fileName;
        member.LineNumber = lineNumber;

        return member;
    }

    #region StatementConverter-related
    public void ConvertFieldReferences(ref string line, ConversionContext context, string containerName, StringBuilder output, List<string> lines, int lineIndex,
        bool silent)
    {
        ConvertAllReferences(ref line, context, Scope.ClassFields, output, lines, lineIndex, containerName, silent);
    }

    public void ConvertReferences(ref string line, ConversionContext context, string localName, string className, StringBuilder output, List<string> lines,
        int lineIndex, bool silent)
    {
        // Class-level members are searched under className, module or class members under
        // localName. Any other member is not converted.
        if (IsClassLevel)
            ConvertAllReferences(ref line, context, Scope.CompanyClass, output, lines, lineIndex, className, silent);
        else if (IsInModule || IsInClass)
            ConvertAllReferences(ref line, context, Scope.UserDefinedClass, output, lines, lineIndex, localName, silent);
    }

    /// <summary>
    /// Uses the same ClassFields scope and arguments as ConvertFieldReferences.
    /// </summary>
    public void ConvertLocalReferences(ref string line, ConversionContext context, string containerName, StringBuilder output, List<string> lines, int lineIndex,
        bool silent)
    {
        ConvertAllReferences(ref line, context, Scope.ClassFields, output, lines, lineIndex, containerName, silent);
    }
    #endregion

    public void ReloadSourceFile()
    {
        // A LineIndex of 0 or less, or an empty workspace line, keeps the current SourceFile.
        // Otherwise the line is split, the path is made absolute, name and text are normalized,
        // and a new SourceDocument is built.
        if (SourceFile.Origin.LineIndex > 0)
        {
            string sourceLine = Workspace.Current.GetLine(SourceFile.Origin.LineIndex);
            if (sourceLine.Length > 0)
            {
                LineParser.SplitSourceLine(sourceLine, out string path, out string name, out string text);
                string fullPath = PathHelper.GetFullPath(path);
                TextHelper.Normalize(ref name, ref text);
                SourceFile = new SourceDocument(fullPath, name, text, false, new ConversionOptions(), false);
            }
        }
    }
}
