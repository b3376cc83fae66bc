/*
 * Keeps a shared stack of type scopes used during conversion. Each scope records a type's name,
 * type parameters, description and member list, plus whether constructors have been seen.
 * EnterType pushes a scope and then lets the base stack refresh its current state and raise its
 * change notification. The Current* properties read or write only the top scope. With an empty
 * stack they return an empty string, false or null, and setting a constructor flag does nothing.
 */
using System.Collections.Generic;

namespace InstantCSharp
{
	internal class TypeScopeStack: ScopeStack
	{

		private TypeScopeStack()
		{
		}

		public new TypeScopeStack Copy
		{
			get { return (TypeScopeStack)base.Copy; }
		}

		public void EnterType(string name, List<string> typeParameters, Dictionary<string, List<string>> typeParameterMap, ScopeKind kind, int memberKinds, bool isPartial, string description)
		{
			// Entering a type whose name equals the top scope's name is ignored, so repeated
			// entries for one type don't stack. Only the top is compared, not deeper scopes.
			if (Scopes.Count > 0 && Scopes.Peek().Name == name)
			{
				return;
			}
			TypeScope scope = new TypeScope(name, typeParameters, kind, memberKinds, isPartial, description);
			scope.SetTypeParameterMap(typeParameterMap);
			Scopes.Push(scope);
			// RefreshCurrent and OnScopeChanged run after the push, so they see the new scope.
			RefreshCurrent();
			OnScopeChanged();
		}

		public string CurrentTypeParameters
		{
			get
			{
				if (Scopes.Count > 0)
				{
					return ((TypeScope)Scopes.Peek()).TypeParameters;
				}
				return "";
			}
		}

		public string CurrentConstraints
		{
			get
			{
				if (Scopes.Count > 0)
				{
					return ((TypeScope)Scopes.Peek()).Constraints;
				}
				return "";
			}
		}

		public string CurrentDescription
		{
			get
			{
				if (Scopes.Count > 0)
				{
					return ((TypeScope)Scopes.Peek()).Description;
				}
				return "";
			}
		}

		public bool CurrentHasConstructor
		{
			get
			{
				return Scopes.Count > 0 && ((TypeScope)Scopes.Peek()).HasConstructor;
			}
			set
			{
				if (Scopes.Count > 0)
				{
					((TypeScope)Scopes.Peek()).SetHasConstructor(value);
				}
			}
		}

		public bool CurrentHasStaticConstructor
		{
			get
			{
				return Scopes.Count > 0 && ((TypeScope)Scopes.Peek()).HasStaticConstructor;
			}
			set
			{
				if (Scopes.Count > 0)
				{
					((TypeScope)Scopes.Peek()).SetHasStaticConstructor(value);
				}
			}
		}

		public List<TypeMember> CurrentMembers
		{
			get
			{
				if (Scopes.Count > 0)
				{
					return ((TypeScope)Scopes.Peek()).Members;
				}
				return null;
			}
		}

		public static TypeScopeStack Instance = new TypeScopeStack();

		private class TypeScope: ScopeStack.Scope
		{
			public string Description { get; private set; }
			public List<TypeMember> Members { get; private set; }
			public bool HasStaticConstructor { get; private set; }
			public bool HasConstructor { get; private set; }

			public TypeScope(string name, List<string> typeParameters, ScopeKind kind, int memberKinds, bool isPartial, string description)
				: base(name, typeParameters, kind, isPartial)
			{
				this.Description = description;
				if (Name.Length > 0)
				{
					// Members are loaded from the user type registry only for a named scope. For
					// an empty name Members stays null, and CurrentMembers then returns null even
					// with a scope open.
					this.Members = UserTypeRegistry.Instance.GetMembers(Name, Name, memberKinds);
				}
			}

			public new TypeScope Copy
			{
				get
				{
					TypeScope copy = (TypeScope)base.Copy;
					// The copy's Members is replaced with the result of ListHelper.Copy instead of
					// keeping the reference taken by the base copy.
					copy.Members = ListHelper.Copy<TypeMember>(Members, null);
					return copy;
				}
			}

			public void SetHasConstructor(bool value)
			{
				HasConstructor = value;
			}

			public void SetHasStaticConstructor(bool value)
			{
				HasStaticConstructor = value;
			}
		}

	}
}
