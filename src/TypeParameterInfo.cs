/*
 * Collects what is learned about one type parameter as conversion proceeds: boolean flags, a
 * constraint count, a case-insensitive set of constraint type names and a set of _g338 aliases.
 * Callers fill these in through the Mark…, Add… and Merge… methods. Every flag is only ever set to
 * true, ConstraintCount only grows, and no entry is ever removed; SetTypeText is the one member
 * that replaces a value.
 */
using System.Collections.Generic;

internal class TypeParameterInfo : _g650
{
	public bool IsExplicit {get; private set;}
	public string TypeText {get; private set;}
	public bool IsUsed {get; private set;}
	public bool HasNewConstraint {get; private set;}
	public int ConstraintCount {get; private set;}
	public bool HasStructConstraint {get; private set;}
	public bool ChecksConstraintTypes {get; private set;}
	public bool IsReferenced {get; private set;}

	private readonly HashSet<string> _constraintTypes = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
	private readonly HashSet<_g338> _aliases = new HashSet<_g338>();

	public TypeParameterInfo(string name, string owner, _g339 kind, bool isExplicit, string typeText, List<string> constraints) : base(name, owner, kind, constraints)
	{
		IsExplicit = isExplicit;
		TypeText = typeText;
	}

	public void AddAlias(string aliasName)
	{
		_g338 alias = Copyright_LorriVik_g2541.Copyright_LorriVik_g2611(aliasName);

		if (alias != _g338.None)
			_aliases.Add(alias);
	}

	public bool HasAlias(_g338 alias)
	{
		return _aliases.Contains(alias);
	}

	public int AliasCount
	{
		get
		{
			return _aliases.Count;
		}
	}

	public void MarkReferenced()
	{
		IsReferenced = true;
	}

	public void EnableConstraintTypeCheck()
	{
		ChecksConstraintTypes = true;
	}

	/// <summary>
	/// Names are compared ignoring case, so "List" and "list" are stored as one entry.
	/// </summary>
	public void AddConstraintType(string constraintType)
	{
		if (! _constraintTypes.Contains(constraintType))
			_constraintTypes.Add(constraintType);
	}

	/// <summary>
	/// Adds the other parameter's constraint type names without removing any of this one's. The
	/// ChecksConstraintTypes flag is not copied.
	/// </summary>
	public void MergeConstraintTypes(TypeParameterInfo other)
	{
		foreach (string constraintType in other._constraintTypes)
		{
			if (! _constraintTypes.Contains(constraintType))
				_constraintTypes.Add(constraintType);
		}
	}

	/// <summary>
	/// The lookup lowercases the name, and the set compares names ignoring case. Always false until
	/// EnableConstraintTypeCheck is called.
	/// </summary>
	public bool IsConstraintType(string typeName)
	{
		return ChecksConstraintTypes && _constraintTypes.Contains(typeName.ToLower());
	}

	public void MarkStructConstraint()
	{
		HasStructConstraint = true;
	}

	/// <summary>
	/// A constraint that contains _g3145._g3259 only sets HasStructConstraint and is not counted.
	/// Any other constraint adds one to ConstraintCount, and also sets HasNewConstraint if it
	/// contains _g3145._g3263 followed by " new()". Example: one call matching _g3259 and one that
	/// does not leave ConstraintCount at 1.
	/// </summary>
	public void AddConstraint(string constraint)
	{
		if (_g3035.Copyright_LorriVik_g3081(constraint, _g3145._g3259, 0, false, true) > -1)
		{
			HasStructConstraint = true;
			return;
		}

		ConstraintCount++;

		if (_g3035.Copyright_LorriVik_g3081(constraint, _g3145._g3263 + " new()", 0, false, true) > -1)
			HasNewConstraint = true;
	}

	/// <summary>
	/// Sets the flag and counts one constraint on every call.
	/// </summary>
	public void AddNewConstraint()
	{
		HasNewConstraint = true;
		ConstraintCount++;
	}

	public void MarkExplicit()
	{
		IsExplicit = true;
	}
	
	public void MarkUsed()
	{
		IsUsed = true;
	}

	public void SetTypeText(string typeText)
	{
		TypeText = typeText;
	}

	public void MarkUsedInBody()
	{
		IsUsed = true;
	}
}
