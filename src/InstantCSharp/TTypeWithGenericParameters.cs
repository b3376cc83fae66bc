/*
 * Represents a type whose name carries type parameters, and keeps a cached GenericTypeName built
 * from the name, the type parameter list and the moveable parameter list. The constructor and
 * SetName both rebuild that cache, so these three values must change through SetName to keep
 * GenericName in step. Qualified returns a rewritten name when GenericNames.Qualify changes it,
 * and otherwise returns the cached one.
 */
namespace InstantCSharp
{
	internal class TTypeWithGenericParameters: TType
	{

		public GenericTypeName GenericName { get; private set; }

		public TTypeWithGenericParameters(string name, bool isNestedClass, bool isNestedInterface, string typeParameterList, string constraints, string moveableConstraints, string moveableTypeParameterList, TypeUsing typeUsing, bool isPartial)
			: base(name, typeParameterList, isNestedClass, isNestedInterface, isPartial, constraints, moveableConstraints, moveableTypeParameterList, typeUsing)
		{
			UpdateGenericName();
		}

		public new TTypeWithGenericParameters Copy
		{
			get { return (TTypeWithGenericParameters)base.Copy; }
		}

		private void UpdateGenericName()
		{
			GenericName = GenericTypeName.Create(Name, TypeParameterList, MoveableTypeParameterList);
		}

		public void SetName(string name, string typeParameterList, string moveableTypeParameterList)
		{
			// Scope caches are cleared before the name changes, and OnNameChanged runs before
			// UpdateGenericName, so GenericName still holds the old value while name-change
			// handling runs.
			Scope.ClearCache();
			Name = name;
			TypeParameterList = typeParameterList;
			MoveableTypeParameterList = moveableTypeParameterList;
			OnNameChanged();
			UpdateGenericName();
		}

		public GenericTypeName Qualified(string typeParameterList, string constraints, out bool ambiguous)
		{
			string fullName = Name;
			string parameterList = TypeParameterList;
			string moveableParameters = MoveableTypeParameterList;
			// Qualify works on local copies through ref parameters, so the stored name and lists
			// stay unchanged even when it rewrites them.
			if (GenericNames.Qualify(constraints, Scope, typeParameterList, ref fullName, ref parameterList, ref moveableParameters, false))
			{
				ambiguous = true;
				return GenericTypeName.Create(fullName, parameterList, moveableParameters);
			}
			ambiguous = false;
			return GenericName;
		}

	}
}
