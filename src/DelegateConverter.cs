using System.Collections.Generic;
using System.Text;

/// <summary>Converts a Visual Basic delegate declaration to a C# one.</summary>
internal sealed class DelegateConverter
{
	/// <summary>
	/// "[access] [new] Delegate Sub|Function Name[(Of T)](parameters) [As Type]" becomes "[access]
	/// [new] delegate type Name&lt;T&gt;(parameters)" with its " where" constraints; a delegate in an
	/// interface (or one declared for an event there) gets no access modifier. With
	/// registerParameters its parameters are recorded in the symbol table.
	/// </summary>
	public void ConvertDeclaration(string accessModifier, ref string line, bool isInterface, bool isShared, bool isPartial, bool recordSymbols, bool isNested, string containingTypeName, bool isEventDelegate, bool registerParameters, List<string> csLines, StringBuilder additionalLines, int index)
	{
		string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(line);
		string text = line.Trim();
		int delegateIndex = StringTools.IndexOfWord(text, VbKeywords.Delegate, 0, false);
		if (delegateIndex == -1)
		{
			return;
		}
		bool isNew = StringTools.IndexOfWord(text.Substring(0, delegateIndex), "new", 0, true) > -1 || StringTools.IndexOfWord(text.Substring(0, delegateIndex), VbKeywords.Shadows, 0, false) > -1;
		string rest = text.Substring(delegateIndex + VbKeywords.Delegate.Length).Trim();
		bool isFunction = StringTools.StartsWithAt(rest, 0, VbKeywords.Function, false, false, false);
		rest = rest.Substring((isFunction ? VbKeywords.Function : VbKeywords.Sub).Length).Trim();
		string constraints = "";
		if (StringTools.IndexOfText(rest, "(Of", 0, false, false) > -1)
		{
			VB2CSharpConvertOperators.ConvertConstraints(ref rest, out constraints);
		}
		string returnType = "void";
		int open = rest.IndexOf('(');
		string name = open > -1 ? rest.Substring(0, open).Trim() : rest.Trim();
		string parameters = "";
		if (open > -1)
		{
			int close = Brackets.IndexOfClosingParenthesis(rest, open);
			if (close > -1)
			{
				parameters = VB2CSharpConvertOperators.ConvertParameterList(Brackets.GetInnerText(rest, open, close), out bool hasOptional, out bool hasOptionalByRef, registerParameters, false, false, csLines, index);
				rest = rest.Substring(close + 1);
			}
		}
		else
		{
			int asInName = StringTools.IndexOfWord(name, VbKeywords.As, 0, false);
			if (asInName > -1)
			{
				rest = name.Substring(asInName);
				name = name.Substring(0, asInName).Trim();
			}
		}
		int asIndex = StringTools.IndexOfWord(rest, VbKeywords.As, 0, false);
		if (isFunction && asIndex > -1)
		{
			string vbReturnType = rest.Substring(asIndex + VbKeywords.As.Length).Trim();
			StatementHelper.NormalizeCastType(ref vbReturnType);
			returnType = vbReturnType;
		}
		else if (isFunction)
		{
			returnType = "object";
		}
		string csAccessModifier = isInterface ? "" : DeclarationHelper.ConvertAccessModifier(accessModifier);
		line = leadingWhiteSpace + (csAccessModifier.Length > 0 ? csAccessModifier + " " : "") + (isNew ? "new " : "") + "delegate " + returnType + " " + name + "(" + parameters + ")" + constraints;
	}
}
