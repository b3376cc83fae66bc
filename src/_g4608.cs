/// <summary>
/// Describes one type, given as a name, generic-argument text and array suffix, and uses that
/// description to rewrite the code text around an expression of that type. The constructor looks
/// the type up in declared and known-type tables and records its traits: primitive kind, enum,
/// interface, nullable, generic parameter, indexer entries, and collection, queryable, dictionary
/// or DataTable behaviour gathered from the type, its base types and its interfaces. It also builds
/// nested instances for the array element, the generic argument or the indexer return type. The
/// static _g4640 then walks the expression level by level: GetIndexedType consumes one bracket
/// group and moves to the nested instance, and each level applies its own rewrites. The
/// array-member cache and the two indexer-resolution guards are static, so all instances share
/// them. Every insertion in front of the expression also moves start and end, so the pair keeps
/// bracketing the expression.
/// </summary>
internal sealed class _g4608 : _g717
	{
		/// <summary>
		/// Built last in the constructor from the final name, generics and suffix; _g4640 runs its
		/// ElvaLin_g4061 on every level before any other rewrite.
		/// </summary>
		private readonly _g4029 typeConverter;
		/// <summary>
		/// Set only for a non-generic name matching the configured helper class name, or
		/// "Collection" / "Microsoft.VisualBasic.Collection" when that option is off. Such types
		/// skip indexer lookup and are handled by ConvertVBCollectionAccess.
		/// </summary>
		private readonly bool isVBCollection;
		private readonly bool isString;
		private readonly bool isChar;
		private readonly bool isDecimal;
		/// <summary>
		/// Set from _g2733._g2794 for primitive kinds; when true the string, char, decimal and
		/// object branches are not checked at all.
		/// </summary>
		private readonly bool isIntegerType;
		private readonly bool isUnsignedLong;
		private readonly bool isNullable;
		private readonly bool isInterface;
		/// <summary>
		/// Comes from the declaration's _g780 or the known type's _g289, and stays null when
		/// neither was found, which disables member rewriting in _g4640.
		/// </summary>
		private readonly System.Collections.Generic.List<_g2360> typeMembers;
		/// <summary>
		/// Computed once at the end of the constructor, so it includes every flag that
		/// CheckTypeCapabilities and ResolveElementType set during construction; later changes to
		/// those flags would not be reflected.
		/// </summary>
		private readonly bool isCollectionLike;
		/// <summary>
		/// These flags are only set by CheckTypeCapabilities and only ever move from false to true,
		/// so checking several base and interface names ORs their results.
		/// </summary>
		private bool isQueryable;
		private bool isDictionary;
		private bool isDataTable;
		private bool needsAsEnumerable;
		private bool needsAsQueryable;
		/// <summary>
		/// Nested descriptions: the element type (same name and generics, no suffix), the type
		/// parsed from the generic argument, and the return type of the first indexer entry. At
		/// most one branch of the constructor fills them.
		/// </summary>
		private _g4608 arrayElementType;
		private _g4608 genericArgumentType;
		private _g4608 indexerType;
		public readonly bool _g4034;
		/// <summary>
		/// Base-type details taken from the declaration's base or the known type's _g293, passed to
		/// _g3527._g3584 at the end of each level; _g4627 stays empty and ElvaLin_g4626 stays zero
		/// when no base information exists.
		/// </summary>
		public readonly int ElvaLin_g4626;
		public readonly bool _g4628;
		/// <summary>
		/// Set together with isDictionary or isQueryable, or directly by the IEnumerable tests;
		/// once true, the IEnumerable section of CheckTypeCapabilities is skipped.
		/// </summary>
		public bool _g4629 {get; private set;}

		public readonly string _g4627 = "";

		/// <summary>
		/// All classification happens here; the nested constructions below recurse into this
		/// constructor, and the static indexer guards are what keep self-referencing indexers from
		/// recursing without end.
		/// </summary>
		public _g4608(string typeName, string genericArguments, string arraySuffix, bool isGenericParameter, _g692 context, bool deepLookup)
		{
			ElvaLin_g336 = typeName;
			_g2869 = genericArguments;
			ElvaLin_g726 = context;
			// Generic-argument text is parsed only when present, so a non-generic type keeps the
			// default _g294 that the indexer and capability lookups receive.
			if (_g2869.Length > 0)
				_g294 = _g2022.ElvaLin_g2031(_g2869);
			// _g2867 is later compared with the dimension count of an index expression in
			// GetIndexedType and passed as the rank to ConvertArrayAccess, so it must agree with
			// this suffix.
			if (arraySuffix.Length > 0)
			{
				_g2868 = true;
				_g337 = arraySuffix;
				_g2867 = _g3173.ElvaLin_g3241(_g337, '[');
			}
			ElvaLin_g4406 typeDeclaration;
			_g288 knownType;
			string fullName, otherName;
			// Any of the four results may be null or empty; everything below branches on which of
			// them were found, with the declaration taking precedence over the known type.
			ElvaLin_g721(deepLookup, out typeDeclaration, out knownType, out fullName, out otherName);
			_g410 baseType = null;
			if (typeDeclaration != null)
			{
				baseType = typeDeclaration._g293;
				if (baseType != null)
				{
					_g4627 = baseType._g413;
					ElvaLin_g4626 = baseType._g294;
				}
			}
				else if (knownType != null && knownType._g293 != null)
			{
				_g4627 = knownType._g293._g295;
				ElvaLin_g4626 = knownType._g293._g294;
			}
			// A resolved System.Array without its own suffix is treated as a one-dimensional array
			// "[]" of rank 1. The test at 203 keeps it from getting an element type, so indexing
			// it still rewrites the brackets but yields no nested type.
			if (!_g2868 && fullName == "System.Array")
			{
				_g2868 = true;
				_g337 = "[]";
				_g2867 = 1;
			}
			_g382 typeKind;
			// Declared types and generic types are never classified as primitive kinds; otherwise
			// the resolved full name is preferred and the raw name is used only when nothing
			// resolved.
			if (typeDeclaration != null)
				typeKind = _g382.None;
				else
				if (_g2869.Length > 0)
					typeKind = _g382.None;
						else
						if (fullName.Length > 0)
							typeKind = _g2733._g2810(fullName);
								else
								typeKind = _g2733._g2808(ElvaLin_g336);
			// For _g382.None only nullable detection happens here. Every other kind is split into
			// integer kinds, then string, char, decimal and object; object sets _g4034.
			switch (typeKind)
			{
				case _g382.None:
				{
					if (fullName.Length > 0)
					{
						if (fullName == "System.Nullable")
							isNullable = true;
					}
					break;
				}
				default:
				{
					isIntegerType = _g2733._g2794(typeKind);
					if (isIntegerType)
					{
						if (typeKind == _g382.UnsignedLong)
							isUnsignedLong = true;
					}
					else
					{
						switch (typeKind)
						{
							case _g382.String:
							{
								isString = true;
								break;
							}
							case _g382.Char:
							{
								isChar = true;
								break;
							}
							case _g382.Decimal:
							case _g382.Object:
							{
								if (typeKind == _g382.Object)
									_g4034 = true;
									else
									isDecimal = true;
								break;
							}
						}
					}
					break;
				}
			}
			// Non-primitive types are classified as enum, interface or generic parameter from the
			// known type first, then the declaration, and otherwise from the name.
			// isGenericParameter counts only when the type is neither enum nor interface.
			if (typeKind == _g382.None)
			{
				if (knownType != null)
				{
					if (knownType._g292 == _g383.EnumType)
						_g2870 = true;
						else
						if (knownType._g292 == _g383.InterfaceType)
							isInterface = true;
						else if (isGenericParameter || knownType._g292 == _g383._g492)
							_g4628 = true;
				}
					else if (typeDeclaration != null)
					{
						if (typeDeclaration._g292 == _g383.EnumType)
							_g2870 = true;
							else
							if (typeDeclaration._g292 == _g383.InterfaceType)
								isInterface = true;
							else if (isGenericParameter || typeDeclaration._g292 == _g383._g492)
								_g4628 = true;
					}
					else
					{
						string enumName;
						// With no table entry, enum status comes from _g3645._g128. The VB
						// collection check below runs only when this is not an enum, not a generic
						// parameter and has no generic arguments.
						_g2870 = _g3645._g128(ElvaLin_g336, out enumName);
						if (!_g2870)
						{
							if (isGenericParameter || _g3173._g3205(ElvaLin_g336, -1, _g3299._g3318, false, true, true))
								_g4628 = true;
							else if (_g2869.Length == 0)
							{
								if (Options.ElvaLin_g4111.ElvaLin_g4121)
								{
									if (ElvaLin_g336 == HelperClasses.VBCollectionClassName)
									{
										ElvaLin_g2871 = true;
										isVBCollection = true;
									}
								}
								else if (ElvaLin_g336 == "Collection" || ElvaLin_g336 == "Microsoft.VisualBasic.Collection")
								{
									ElvaLin_g2871 = true;
									isVBCollection = true;
								}
							}
						}
					}
				// The indexer list _g627 is looked up only for ordinary types, by full name, then
				// other name, then declaration. ElvaLin_g2871 becomes true only when the list has
				// at least one entry; for VB collections it was already set above and is left as
				// it is.
				if (!_g2870 && !_g4628 && !isVBCollection)
				{
				if (fullName.Length > 0)
				{
					_g627 = _g3958._g3959._g125(fullName, _g294);
				}
				else if (otherName.Length > 0)
				{
					_g627 = _g3958._g3959.ElvaLin_g126(otherName, _g294);
				}
				else if (typeDeclaration != null)
					_g627 = ElvaLin_g4646._g3959._g225(typeDeclaration._g295, _g294);
				
				ElvaLin_g2871 = _g627 != null && _g627.Count > 0;
				}
				
			// Capability checks run only for non-primitive, non-enum types; base and interface
			// scanning is added only when the name did not resolve to a full library name.
			if (!_g2870)
			{
				CheckTypeCapabilities(ElvaLin_g336, _g294, true, typeDeclaration != null ? typeDeclaration._g295 : "", fullName, otherName);
				if (fullName.Length == 0)
					CheckBaseTypes(baseType, ElvaLin_g336, _g294, typeDeclaration != null);
			}
			}
			if (typeDeclaration != null)
				typeMembers = typeDeclaration._g780;
				else
				if (knownType != null)
				typeMembers = knownType._g289;
			typeConverter = new _g4029(ElvaLin_g336, _g2869, _g337);
			// Arrays get an element type that shares the name, generics, context and lookup depth
			// but has no suffix. ResolveElementType runs only for ordinary non-nullable types that
			// are not generic parameters or enums.
			if (_g337.Length > 0 && fullName != "System.Array")
			{
				arrayElementType = new _g4608(ElvaLin_g336, _g2869, "", isGenericParameter, ElvaLin_g726, deepLookup);
			}
			else if (typeKind == _g382.None && !_g4628 && !_g2870 && !isNullable)
			{
				ResolveElementType(deepLookup, isVBCollection);
			}
			// A string counts as collection-like here even though strings never reach the
			// capability checks.
			isCollectionLike = _g2868 | ElvaLin_g2871 | isString | isQueryable | _g4629 || isDataTable || needsAsQueryable || needsAsEnumerable;
		}

		public bool _g4630
		{
			get
			{
				return isCollectionLike;
			}
		}
		/// <summary>
		/// Walks the base type, the base's interfaces and the type's own interfaces, passing each
		/// normalized name to CheckTypeCapabilities with resolved-name matching off. Recursion
		/// through bases stops at a null base, at a System.* base, or at a base that has no
		/// declaration.
		/// </summary>
		private void CheckBaseTypes(_g410 baseType, string typeName, int genericCount, bool checkDeclaredInterfaces)
		{
			if (baseType != null)
			{
				// Names are normalized by _g4743._g4754 before matching, but the table lookups
				// below still use the raw _g413.
				string baseName = _g4743._g4754(baseType._g413);
				
				CheckTypeCapabilities(baseName, baseType._g294, false, "", "", "");

				if (!ElvaLin_g791._g797(baseName, "System."))
				{
					ElvaLin_g4406 baseDeclaration;
					
					// A base declared in the source gets its interface set from _g2395 and is
					// walked recursively; a base missing there falls back to the known-type
					// interface table at 251.
					if (ElvaLin_g4646._g3959._g2390(baseType._g413, baseType._g294, out baseDeclaration))
					{
						System.Collections.Generic.HashSet<_g410> interfaces = new System.Collections.Generic.HashSet<_g410>();
						ElvaLin_g4646._g3959._g2395(baseDeclaration._g295, baseDeclaration._g294, interfaces);
						foreach (_g410 implemented in interfaces)
						{
							string interfaceName = _g4743._g4754(implemented._g413);

							CheckTypeCapabilities(interfaceName, implemented._g294, false, "", "", "");
						}

						// When App._g53 is set, the walk stops after the first base's interfaces
						// and never reaches the base's own base.
						if (App._g53)
							return; 

						// The recursive call passes true, so the declared interfaces of every base
						// in the chain are scanned as well.
						CheckBaseTypes(baseDeclaration._g293, baseDeclaration._g295, baseDeclaration._g294, true);
					}
					else
					{
						System.Collections.Generic.HashSet<_g629> knownInterfaces = _g3958._g3959.ElvaLin_g136(baseType._g413, baseType._g294);
						if (knownInterfaces != null)
						{
							foreach (_g629 knownInterface in knownInterfaces)
							{
								string knownInterfaceName = _g4743._g4754(knownInterface._g295);
								
								CheckTypeCapabilities(knownInterfaceName, knownInterface._g294, false, "", "", "");
							}
						}
					}
				}
			}
			
			// true means this type has a declaration, so its declared interfaces and their known
			// ancestors are read; otherwise the known-type table supplies its interfaces by name.
			if (checkDeclaredInterfaces)
			{
				System.Collections.Generic.HashSet<_g410> declaredInterfaces = new System.Collections.Generic.HashSet<_g410>();
				ElvaLin_g4646._g3959._g2394(typeName, genericCount, declaredInterfaces);
				foreach (_g410 declaredInterface in declaredInterfaces)
				{
					string declaredName = _g4743._g4754(declaredInterface._g413);
					
					CheckTypeCapabilities(declaredName, declaredInterface._g294, false, "", "", "");

					if (!ElvaLin_g791._g797(declaredName, "System."))
					{
						System.Collections.Generic.HashSet<_g629> inheritedInterfaces = _g3958._g3959.ElvaLin_g136(declaredName, declaredInterface._g294);
						if (inheritedInterfaces != null)
						{
							foreach (_g629 inheritedInterface in inheritedInterfaces)
							{
								string inheritedName = _g4743._g4754(inheritedInterface._g295);
								
								CheckTypeCapabilities(inheritedName, inheritedInterface._g294, false, "", "", "");
							}
						}
					}
				}
			}
			else
			{
				if (!ElvaLin_g791._g797(typeName, "System."))
				{
					System.Collections.Generic.HashSet<_g629> typeInterfaces = _g3958._g3959.ElvaLin_g136(typeName, genericCount);
					if (typeInterfaces != null)
					{
						foreach (_g629 typeInterface in typeInterfaces)
						{
							string typeInterfaceName = _g4743._g4754(typeInterface._g295);
							
							CheckTypeCapabilities(typeInterfaceName, typeInterface._g294, false, "", "", "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Accumulates collection traits for one name. Each section runs only while its flag is
		/// still false. With useResolvedNames true (only the constructor's call) matching uses the
		/// resolved full, declared or other name; otherwise it uses the typeName text. DataTable
		/// and dictionary matches return early, so such types never get the queryable or enumerable
		/// flags from that name.
		/// </summary>
		private void CheckTypeCapabilities(string typeName, int genericCount, bool useResolvedNames = false, string declaredName = "", string fullName = "", string otherName = "")
		{
			if (!isDataTable)
			{
				if (useResolvedNames)
				{
					if (fullName == "System.Data.DataTable")
						isDataTable = true;
				}
					else if (typeName == "System.Data.DataTable")
					isDataTable = true;
				if (isDataTable)
					return;
			}

			// Example: IDictionary with genericCount 2 sets isDictionary and _g4629 and returns;
			// the same name with a different count is not a dictionary.
			if (!isDictionary && genericCount == 2)
			{
				if (useResolvedNames)
				{
					if (fullName == "System.Collections.Generic.Dictionary" || fullName == "System.Collections.Generic.IDictionary")
					{
						isDictionary = true;
						_g4629 = true;
					}
				}
					else if (typeName == "System.Collections.Generic.Dictionary" || typeName == "System.Collections.Generic.IDictionary")
				{
					isDictionary = true;
					_g4629 = true;
				}
					if (isDictionary)
					return;
			}

			if (!needsAsQueryable)
			{
				if (useResolvedNames)
				{
					if (fullName.Length > 0)
						needsAsQueryable = _g3958._g3959._g3975(fullName, genericCount);
						else if (otherName.Length > 0)
							needsAsQueryable = _g3958._g3959.ElvaLin_g3976(otherName, genericCount);
				}
					else
				{
					if (_g3958._g3959._g3972(typeName, _g2457._g2504(typeName), genericCount) || _g3958._g3959._g3972(typeName, _g2457._g2504(typeName), genericCount))
						needsAsQueryable = true;
				}
			}

			// Enumerable conversion is only looked for when queryable conversion was not found, so
			// at most one of the two is decided by this call.
			if (!needsAsEnumerable && !needsAsQueryable)
			{
				if (useResolvedNames)
				{
					if (fullName.Length > 0)
						needsAsEnumerable = _g3958._g3959._g3973(fullName, genericCount);
						else if (otherName.Length > 0)
							needsAsEnumerable = _g3958._g3959._g3974(otherName, genericCount);
				}
					else
				{
					if (_g3958._g3959.ElvaLin_g3971(typeName, _g2457._g2504(typeName), genericCount) || _g3958._g3959.ElvaLin_g3971(typeName, _g2457._g2504(typeName), genericCount))
						needsAsEnumerable = true;
				}
			}

			if (!isQueryable)
			{
				if (useResolvedNames)
				{
					if (declaredName.Length > 0)
					{
						if (ElvaLin_g4646._g3959._g137(declaredName, genericCount, "IQueryable"))
						{
							isQueryable = true;
							_g4629 = true;
						}
					}
					else if (fullName.Length > 0)
					{
						// && binds tighter than ||, so this reads (genericCount < 2 and the exact
						// IQueryable name) or any name _g3962 accepts, whatever its count.
						if (genericCount < 2 && fullName == "System.Linq.IQueryable" || _g3958._g3959._g3962(fullName))
						{
							isQueryable = true;
							_g4629 = true;
						}
					}
					else if (otherName.Length > 0)
					{
						if (_g3958._g3959._g3963(otherName))
						{
							isQueryable = true;
							_g4629 = true;
						}
					}
					else if (genericCount < 2 && typeName == "IQueryable")
					{
						isQueryable = true;
						_g4629 = true;
					}
				}
					else if (genericCount < 2 && typeName == "System.Linq.IQueryable" || (_g3958._g3959._g503(typeName, genericCount) || ElvaLin_g4646._g3959._g137(typeName, genericCount, "IQueryable") || genericCount < 2 && typeName == "IQueryable"))
				{
					// The unresolved branch accepts the fully qualified name, the bare
					// "IQueryable", the _g503 table, or a declared type that _g137 reports as
					// "IQueryable".
					isQueryable = true;
					_g4629 = true;
				}
			}

			// The IEnumerable tests follow the same order as the IQueryable ones: declared name,
			// full name, other name, then the bare name. A generic count of 1 or 0 picks the
			// generic or non-generic interface name.
			if (!_g4629)
			{
				if (useResolvedNames)
				{
					if (declaredName.Length > 0)
						_g4629 = ElvaLin_g4646._g3959._g137(declaredName, genericCount, "IEnumerable");
						else
						if (fullName.Length > 0)
							_g4629 = genericCount == 1 && fullName == "System.Collections.Generic.IEnumerable" || genericCount == 0 && fullName == "System.Collections.IEnumerable" || _g3958._g3959._g3960(fullName);
								else
								if (otherName.Length > 0)
									_g4629 = _g3958._g3959.ElvaLin_g3961(otherName);
											else if (genericCount < 2 && typeName == "IEnumerable")
											_g4629 = true;
				}
				else if (genericCount == 1 && typeName == "System.Collections.Generic.IEnumerable" || (genericCount == 0 && typeName == "System.Collections.IEnumerable" || (_g3958._g3959._g502(typeName, genericCount) || ElvaLin_g4646._g3959._g137(typeName, genericCount, "IEnumerable") || genericCount < 2 && typeName == "IEnumerable")))
					_g4629 = true;
			}
		}

		/// <summary>
		/// Filled on first access from the known-type table entry for System.Array with 0 generic
		/// arguments and shared by all instances; if the lookup leaves it null, it is tried again
		/// on every access.
		/// </summary>
		private static System.Collections.Generic.List<_g2360> arrayMembersCache;
		private static System.Collections.Generic.List<_g2360> ArrayMembers
		{
			get
			{
				if (arrayMembersCache == null)
					_g3958._g3959.ElvaLin_g121("System.Array", 0, out arrayMembersCache);
				return arrayMembersCache;
			}
		}

		/// <summary>
		/// True only when the type built from the generic argument was classified as an enum in its
		/// constructor.
		/// </summary>
		public bool _g4635
		{
			get
			{
				return genericArgumentType != null && genericArgumentType._g2870;
			}
		}
		/// <summary>
		/// Reports the indexer's return type, or with nested set and an indexer that has its own
		/// indexer, that second level's type. The array suffix is always empty, and false with
		/// empty outputs means there is no indexer type.
		/// </summary>
		protected override bool _g718(bool nested, out string typeName, out string genericArguments, out string arraySuffix)
		{
			if (indexerType != null)
			{
				if (nested && indexerType.indexerType != null)
				{
					typeName = indexerType.indexerType.ElvaLin_g336;
					genericArguments = indexerType.indexerType._g2869;
					arraySuffix = "";
				}
				else
				{
					typeName = indexerType.ElvaLin_g336;
					genericArguments = indexerType._g2869;
					arraySuffix = "";
				}
				return true;
			}
			else
			{
				typeName = "";
				genericArguments = "";
				arraySuffix = "";
				return false;
			}
		}
		/// <summary>
		/// Set while building the indexer type of a type whose indexer returns that same type, by
		/// name or by a ".Name" ending; nested constructions then skip their own indexer
		/// resolution.
		/// </summary>
		private static bool isResolvingIndexer = false;
		// Names of the types whose indexer return type is being built, so that indexers returning
		// each other end after one round.
		private static readonly System.Collections.Generic.HashSet<string> typesResolvingIndexer = new System.Collections.Generic.HashSet<string>();
		/// <summary>
		/// Fills either genericArgumentType (generic path) or indexerType (non-generic path), never
		/// both. The generic path also decides ElvaLin_g2866, which GetIndexedType and _g4640 use
		/// to allow bracket indexing.
		/// </summary>
		private void ResolveElementType(bool deepLookup, bool isVBCollectionType)
		{
			if (_g2869.Length > 0)
			{
				ElvaLin_g2866 = _g2457._g2477(ElvaLin_g336);
				
				if (ElvaLin_g2866)
				{
					// Generic text matching .Enumerator, .KeyCollection or .ValueCollection turns
					// the element flag back off, so such types are not indexed through their
					// argument.
					if (ElvaLin_g791._g799(_g2869, ".Enumerator") || ElvaLin_g791._g799(_g2869, ".KeyCollection") || ElvaLin_g791._g799(_g2869, ".ValueCollection"))
					{
						ElvaLin_g2866 = false;
						return;
					}
					
					// The element type is taken from the argument that _g2022._g2037 picks; an
					// empty result or one containing '(' means no usable element type, and the
					// flag is cleared again.
					string lastArgument = _g2022._g2037(_g2869);

					if (lastArgument.Length == 0)
					{
						ElvaLin_g2866 = false;
						return;
					}

					if (ElvaLin_g791._g795(lastArgument, '('))
					{
						ElvaLin_g2866 = false;
						return;
					}

					ElvaLin_g2871 = true;

					string argumentName, argumentGenerics, argumentArray;
					_g2457.ElvaLin_g2496(lastArgument, out argumentName, out argumentGenerics, out argumentArray);

					// The argument type gets a fresh context and is never a generic parameter, so
					// its own element or indexer type is resolved in turn.
					genericArgumentType = new _g4608(argumentName, argumentGenerics, argumentArray, false, new _g692(), deepLookup);
				}
			}
				else
				{
				// Indexer resolution needs a non-empty indexer list and is skipped for VB
				// collections, inside a self-indexing resolution, and for any type name already on
				// the resolution set.
				if (ElvaLin_g2871 && !isVBCollectionType && !isResolvingIndexer && _g627 != null && !typesResolvingIndexer.Contains(ElvaLin_g336))
				{
					string returnName, returnGenerics, returnArray;
					// Only the first indexer entry's _g614 text is used for the return type; the
					// generics and array parts are adjusted by ElvaLin_g3861._g3868 before the
					// name is normalized.
					_g2457.ElvaLin_g2496(_g627[0]._g614, out returnName, out returnGenerics, out returnArray);

					string shortName = _g2457._g2504(returnName);

					// Example: a type Row whose indexer returns Row sets the flag, so the nested
					// Row built below does not resolve its own indexer and the chain ends one
					// level down.
					isResolvingIndexer = ElvaLin_g336 == shortName || ElvaLin_g791._g799(ElvaLin_g336, "." + shortName);
					typesResolvingIndexer.Add(ElvaLin_g336);

					try
					{
						ElvaLin_g3861._g3868(ref returnGenerics, ref returnArray);

						string resolvedName = _g4743._g4754(returnName);

						indexerType = new _g4608(resolvedName, returnGenerics, returnArray, false, new _g692(), deepLookup);
					}
					finally
					{
						// The finally block clears both guards even when the nested construction
						// throws, so later lookups are not blocked.
						typesResolvingIndexer.Remove(ElvaLin_g336);
						isResolvingIndexer = false;
					}
				}
				}
		}

		/// <summary>
		/// Succeeds only when the generic argument type is itself collection-like and its _g719
		/// returns true; otherwise all outputs are empty.
		/// </summary>
		public bool _g4638(out string typeName, out string genericArguments, out string arraySuffix)
		{
			if (genericArgumentType != null && genericArgumentType.isCollectionLike && genericArgumentType._g719("", false, out typeName, out genericArguments, out arraySuffix, false))
				return true;
			else
			{
				typeName = "";
				genericArguments = "";
				arraySuffix = "";
				return false;
			}
		}
		/// <summary>
		/// Consumes one bracket group at position, appends it to expression, moves position past it
		/// and returns the type of the indexed value. The paths are tried in priority order: array,
		/// generic element, indexer. null means nothing was consumed, or for arrays that the
		/// brackets were rewritten but no element type applies.
		/// </summary>
		private _g4608 GetIndexedType(ref string code, ref string expression, ref int position, out _g2864 indexKind)
		{
			indexKind = _g2864.None;
			
			if (_g2868)
			{
				if (position < code.Length && _g3173._g3243(code, position) == '[')
				{
					int openBracket = code.IndexOf('[', position);

					char firstChar = _g3173._g3243(code, openBracket + 1);
					
					// An empty or nested opening such as "[]", "[," or "[[" is not an element
					// access and is left alone.
					if (firstChar != ']' && firstChar != ',' && firstChar != '[')
					{
						int closeBracket, dimensions;
						
						closeBracket = ElvaLin_g346._g373(code, openBracket, _g2867, out dimensions);
						
						if (closeBracket > -1)
						{
							// _g3612 may rewrite the bracket text and move closeBracket, so
							// position is set only afterwards; it advances even when the dimension
							// count does not match.
							_g3527._g3612(ref code, _g2867, openBracket, ref closeBracket);

							position = closeBracket + 1;

							// The expression grows and the element type is returned only when the
							// bracket holds exactly as many dimensions as the rank in _g2867.
							if (dimensions == _g2867)
							{
								expression = expression + code.Substring(openBracket, 1 + closeBracket - openBracket);

								if (arrayElementType != null)
								{
									indexKind = _g2864.ArrayObjectType;

									return arrayElementType;
								}
							}
						}
					}
				}
			}
				else
				if (ElvaLin_g2866)
				{
					if (genericArgumentType == null)
						return null;
					
					// Generic element access returns the argument type with kind _g2467. The
					// appended text starts at position, so any gap before '[' becomes part of
					// expression.
					if (position < code.Length && _g3173._g3243(code, position) == '[')
					{
						int openBracket = code.IndexOf('[', position);
						
						int closeBracket = ElvaLin_g346._g354(code, openBracket);
						
						if (closeBracket > -1)
						{
							expression = expression + code.Substring(position, 1 + closeBracket - position);

							position = closeBracket + 1;

							indexKind = _g2864._g2467;

							return genericArgumentType;
						}
					}
				}
					else if (indexerType != null && position < code.Length && _g3173._g3243(code, position) == '[')
				{
					int openBracket = code.IndexOf('[', position);
					
					// "[]" directly after the expression is not an indexer call, so only a bracket
					// with content reaches the indexer type.
					if (_g3173._g3243(code, openBracket + 1) != ']')
					{
						int closeBracket = ElvaLin_g346._g354(code, openBracket);
						
						if (closeBracket > -1)
						{
							expression = expression + code.Substring(position, 1 + closeBracket - position);

							position = closeBracket + 1;

							indexKind = _g2864.NonGenericTypeWithIndexer;

							return indexerType;
						}
					}
				}
			return null;
		}

		public static void _g4640(_g4608 typeInfo, ref string code, ref int start, ref int end, out bool handled)
		{
			handled = false;
			
			// A wrapped expression has its bounds widened by one character on each side; the
			// finally block narrows them again, so callers get unwidened bounds even after an
			// early return.
			bool wrapped = _g2457.ElvaLin_g2491(code, start, end);
			
			if (wrapped)
			{
				end = end + 1;
				start = start - 1;
			}

			try
			{
				string expression = code.Substring(start, end - start);
				bool isFirst = true;
				// The first pass processes typeInfo as given. Each later pass indexes one bracket
				// deeper and is allowed only while the current type has element indexing, an
				// indexer type or array rank. The loop ends when GetIndexedType returns null.
				while (isFirst || typeInfo.ElvaLin_g2866 || typeInfo.indexerType != null || typeInfo._g2868)
				{
					if (isFirst)
					{
						isFirst = false;
					}
					else
					{
						_g2864 indexKind;
						
						typeInfo = typeInfo.GetIndexedType(ref code, ref expression, ref end, out indexKind);
						
						if (typeInfo == null)
							break;
					}

					if (typeInfo.isNullable)
						_g4063.ElvaLin_g4091(ref code, expression, ref start, ref end, false);
					else
						if (end < code.Length && _g3173._g3243(code, end) == ')')
					{
						int closeParen = code.IndexOf(')', end);
						
						int openParen = ElvaLin_g346._g359(code, closeParen);

						// When a ')' follows and its matching '(' comes right after the marker
						// string, the span from the marker through ')' is passed to ElvaLin_g4091
						// with the flag set.
						if (openParen > 0 && _g3173._g3205(code, openParen - 1, "DorbevoTempNullPropagationOperator", false, true, true))
						{
							int afterClose = closeParen + 1;

							int operatorStart = ElvaLin_g791._g804(code, "DorbevoTempNullPropagationOperator", openParen);
							
							int originalStart = operatorStart;

							string propagationExpression = code.Substring(operatorStart, afterClose - operatorStart);

							_g4063.ElvaLin_g4091(ref code, propagationExpression, ref operatorStart, ref afterClose, true);

							// Both bounds move by however far ElvaLin_g4091 shifted operatorStart;
							// for example, operatorStart moving from 10 to 12 adds 2 to start and
							// to end.
							start = start + (operatorStart - originalStart);

							end = end + (operatorStart - originalStart);
						}
					}

					typeInfo.typeConverter.ElvaLin_g4061(ref code, ref start, ref end);
					
					// Arrays always leave this level early. With no '.' after the access, continue
					// looks for another bracket and skips _g3584. With a '.', the member is
					// matched against System.Array members, and the walk either finishes as
					// handled or stops.
					if (typeInfo._g2868)
					{
						ConvertArrayAccess(ref code, expression, typeInfo.ElvaLin_g336, typeInfo._g2869, typeInfo._g2867, ref start, ref end);

						if (end >= code.Length || _g3173._g3243(code, end) != '.')
							continue;

						if (_g3527._g2369(ref code, expression, "System.Array", ArrayMembers, start, end))
						{
							handled = true;
							return;
						}
						else
							break;
					}

					// "d.Keys(0)" becomes "d.Keys.ElementAtOrDefault(0)"; the insertion happens
					// only when the parenthesis has a matching close.
					if (typeInfo.isDictionary && end < code.Length)
					{
						string rest = code.Substring(end);

						if (ElvaLin_g791._g797(rest, ".Values(") || ElvaLin_g791._g797(rest, ".Keys("))
						{
							int parenIndex = code.IndexOf('(', end);

							if (ElvaLin_g346._g354(code, parenIndex) > -1)
							{
								code = code.Insert(parenIndex, ".ElementAtOrDefault");
							}
						}
					}

					// VB collections take their own conversion. Other types with indexer entries
					// apply each entry's _g618 in list order, and each may rewrite the code and
					// move start and end.
					if (typeInfo.isVBCollection)
					{
						ConvertVBCollectionAccess(ref code, expression, ref start, ref end);
					}
						else if (typeInfo.ElvaLin_g2871 && typeInfo._g627 != null)
					{
						foreach (_g610 indexer in typeInfo._g627)
						{
							indexer._g618(ref code, expression, ref start, ref end);
						}
					}
					else
						if (typeInfo.isDataTable)
					{
						// The row index may follow directly as "(" or "[", follow ".Rows", or
						// already be in the ".AsEnumerable().ElementAtOrDefault(" form; no match
						// leaves the code unchanged.
						int openIndex = -1;
						
						if (_g3173._g3243(code, end) == '(' || _g3173._g3204(code, end, ".Rows(", false, true, true))
							openIndex = code.IndexOf('(', end);
						else
							if (_g3173._g3243(code, end) == '[' || _g3173._g3204(code, end, ".Rows[", false, true, true))
							openIndex = code.IndexOf('[', end);
						else if (_g3173._g3204(code, end, ".AsEnumerable().ElementAtOrDefault(", false, true, true))
							openIndex = code.IndexOf('(', end + ".AsEnumerable().ElementAtOrDefault".Length);
						
						if (openIndex > -1)
						{
							int closeIndex = ElvaLin_g346._g354(code, openIndex);
							
							if (closeIndex > -1)
							{
								// The cell part after the row index is rewritten first because it
								// lies after closeIndex, so closeIndex and end stay valid for the
								// row rewrite below.
								if (closeIndex + 1 < code.Length)
								{
									char nextChar = _g3173._g3243(code, closeIndex + 1);

									if (nextChar == '(' || _g3173._g3204(code, closeIndex + 1, ".Item(", false, true, true))
									{
										int itemOpen = code.IndexOf('(', closeIndex + 1);
										
										int itemClose = ElvaLin_g346._g354(code, itemOpen);
										
										if (itemClose > -1)
										{
											string itemArguments = ElvaLin_g346._g352(code, itemOpen, itemClose);
											
											// For dt(0)("Name") with end just after dt, the cell
											// parentheses run from closeIndex+1 through itemClose,
											// which is the length itemClose - closeIndex handed to
											// _g793.
											code = ElvaLin_g791._g793(code, closeIndex + 1, itemClose - closeIndex, "[" + itemArguments + "]");
										}
									}
										else
										if (nextChar == '[' || _g3173._g3204(code, closeIndex + 1, ".Item[", false, true, true))
									{
										int itemOpen = code.IndexOf('[', closeIndex + 1);
										
										int itemClose = ElvaLin_g346._g354(code, itemOpen);
										
										if (itemClose > -1)
										{
											string itemArguments = ElvaLin_g346._g352(code, itemOpen, itemClose);
											
											code = ElvaLin_g791._g793(code, closeIndex + 1, itemClose - closeIndex, "[" + itemArguments + "]");
										}
									}
								}
								
								string rowIndex = ElvaLin_g346._g352(code, openIndex, closeIndex);

								// The span from end through the row's closing bracket (1 +
								// closeIndex - end characters) becomes ".Rows[" plus the row index
								// text.
								code = ElvaLin_g791._g793(code, end, 1 + closeIndex - end, ".Rows[" + rowIndex + "]");
							}
						}
					}
					else if (typeInfo.needsAsQueryable || typeInfo.needsAsEnumerable)
					{
						if (end < code.Length)
						{
							char nextChar = _g3173._g3243(code, end);

							int parenOpen, parenClose;

							if (nextChar == '(')
							{
								parenOpen = code.IndexOf('(', end);

								parenClose = ElvaLin_g346._g354(code, parenOpen);
								
								// Example: if the whole code is "x(0)" with start 0, parenClose is
								// 3, 1 + 3 - 0 = 4 equals the trimmed length, and nothing is
								// inserted.
								if (parenClose > -1 && code.Trim().Length > 1 + parenClose - start)
								{
									// A type that is already queryable or enumerable, or an
									// expression ending in AsQueryable()/AsEnumerable(), needs
									// only ElementAtOrDefault; otherwise the matching conversion
									// call is put in front.
									if (typeInfo.isQueryable || typeInfo._g4629 || ElvaLin_g791._g799(expression, ".AsQueryable()") || ElvaLin_g791._g799(expression, ".AsEnumerable()"))
										code = code.Insert(end, ".ElementAtOrDefault");
									else if (typeInfo.needsAsQueryable)
										code = code.Insert(end, ".AsQueryable().ElementAtOrDefault");
									else if (typeInfo.needsAsEnumerable)
										code = code.Insert(end, ".AsEnumerable().ElementAtOrDefault");
								}
							}
							else if (nextChar == '.' && typeInfo._g2869.Length > 0)
							{
								int dotIndex = code.IndexOf('.', end);

								string methodName = _g2050._g2060(code, dotIndex + 1);

								// These calls return one element, so when they are followed by '('
								// the element type from the generic argument is processed
								// recursively from the end of the call's arguments.
								switch (methodName)
								{
									case "ElementAt":
									case "ElementAtOrDefault":
									case "First":
									case "FirstOrDefault":
									case "Last":
									case "LastOrDefault":
									case "Single":
									case "SingleOrDefault":
									case "Max":
									case "Min":
									{
										int afterName = dotIndex + 1 + methodName.Length;
										
										if (afterName >= code.Length || _g3173._g3243(code, afterName) != '(')
											break;

										int argumentsOpen = code.IndexOf('(', end);

										int argumentsClose = ElvaLin_g346._g354(code, argumentsOpen);

										if (argumentsClose > -1)
										{
											int elementEnd = argumentsClose + 1;

											bool elementHandled;
											string elementName, elementGenerics, elementArray;
											_g2457.ElvaLin_g2496(_g2022._g2037(typeInfo._g2869), out elementName, out elementGenerics, out elementArray);
											// start is shared by reference with the recursive
											// call, elementEnd starts right after the closing
											// parenthesis, and the nested handled result is
											// ignored.
											_g4640(new _g4608(elementName, elementGenerics, elementArray, false, null, false), ref code, ref start, ref elementEnd, out elementHandled);
										}
										
										break;
									}
								}
							}
						}
					}
					else
					{
						// Plain types: nullable bool gets _g3627, then numeric, char, string or
						// object handling, then member rewriting, then enum or interface handling.
						if (typeInfo.isNullable && typeInfo._g2869 == "<bool>")
							_g3527._g3627(ref code, start, end);

						if (typeInfo.isIntegerType)
						{
							if (typeInfo.isUnsignedLong)
								AddDecimalCastsForUnsignedLong(ref code, expression, ref start, ref end);
						}
							else
							if (typeInfo.isChar)
								_g3527._g3535(ref code, expression, ref start, ref end);
									else
									if (typeInfo.isDecimal)
									AddFloatingCastsForDecimal(ref code, expression, ref start, ref end);
											else if (typeInfo.isString)
											_g3527._g3594(ref code, expression, ref start, ref end);
											else if (typeInfo._g4034)
											{
												_g3527.ElvaLin_g3596(ref code, start, end);
												_g3527._g3597(ref code, expression, ref start, ref end);
											}
						
						// Member rewriting needs a '.' somewhere in the code and known members;
						// when it succeeds the whole walk ends as handled.
						if (code.IndexOf('.') > -1 && typeInfo.typeMembers != null && _g3527._g2369(ref code, expression, typeInfo.ElvaLin_g336, typeInfo.typeMembers, start, end))
						{
							handled = true;
							return;
						}

						if (typeInfo._g2870)
							_g3527._g3545(ref code, ref start, ref end);
							else if (typeInfo.isInterface)
								_g3527._g3585(ref code, typeInfo.ElvaLin_g336, typeInfo._g2869, expression, ref start, ref end);
					}

					// Runs at the end of every level that neither returned nor continued, using
					// the base-type details recorded by the constructor.
					_g3527._g3584(ref code, typeInfo._g4627, typeInfo.ElvaLin_g4626, typeInfo.ElvaLin_g336, end);
				}
			}
			finally
			{
				if (wrapped)
				{
					start = start + 1;
					end = end - 1;
				}
			}
		}

		/// <summary>
		/// When _g3536 rewrites the code, start is found again by searching for the expression and
		/// end is recomputed from its length. A following "()" is left as is; other parentheses are
		/// converted with the array rank.
		/// </summary>
		private static void ConvertArrayAccess(ref string code, string expression, string typeName, string genericArguments, int rank, ref int start, ref int end)
		{
			if (_g3527.ElvaLin_g3536(ref code, expression, start, typeName, genericArguments))
			{
				start = _g3173._g3228(code, expression, 0, true);

				end = start + expression.Length;
			}
			if (end < code.Length && _g3173._g3243(code, end) == '(')
			{
				int openParen = code.IndexOf('(', end);

				if (_g3173._g3243(code, openParen + 1) == ')')
					return;

				_g3527._g3614(ref code, openParen, rank);
			}

			_g4447._g4487(ref code, end);
		}
		
		/// <summary>
		/// Converts Item access with _g3574, then rebuilds the arguments of a following ".Add("
		/// call.
		/// </summary>
		private static void ConvertVBCollectionAccess(ref string code, string expression, ref int start, ref int end)
		{
			_g3527._g3574(ref code, expression, ref start, ref end, 1, 1, "Item", false, false, true, false, false);

			if (end < code.Length && _g3173._g3204(code, end, ".Add", false, false, false))
			{
				int openParen = code.IndexOf('(', end);

				if (openParen > -1)
				{
					string arguments = ElvaLin_g346.ElvaLin_g351(code, openParen);

					string[] argumentList = _g3173._g3224(arguments, ',', false);

					string newArguments = "";
					
					// Arguments are trimmed and joined with ", ", and an empty argument after the
					// first becomes null, so ".Add(x, , k)" gets "x, null, k". The text is
					// replaced whenever it differs, so "x,y" also becomes "x, y".
					for (int i = 0; i < argumentList.Length; i++)
					{
						if (i > 0)
							newArguments += ", ";

						if (i > 0 && argumentList[i].Trim().Length == 0)
							newArguments += "null";
							else
							newArguments += argumentList[i].Trim();
					}

					if (newArguments != arguments)
						code = ElvaLin_g791._g793(code, openParen + 1, arguments.Length, newArguments);
				}
			}
		}
		
		/// <summary>
		/// Puts a (decimal) cast on the other operand when it is an unsigned byte, short or int, or
		/// an sbyte; only the first matching side is changed, the left side first. Member access
		/// after the expression skips the method.
		/// </summary>
		private static void AddDecimalCastsForUnsignedLong(ref string code, string expression, ref int start, ref int end)
		{
			if (end < code.Length && code[end] == '.')
				return;
			
			if (start > 0)
			{
				char operatorChar = _g3173._g3245(code, start - 1);
				
				if (operatorChar == '*' || operatorChar == '/' || operatorChar == '+' || operatorChar == '-')
				{					
					int operatorIndex = code.LastIndexOf(operatorChar, start - 1);
					
					string leftOperand = _g2457._g2520(code, operatorIndex, _g2455.None).Trim();

					if (!_g2223._g2225(leftOperand))
					{
						_g382 leftKind = _g2733._g2817(leftOperand);

						if (leftKind == _g382.UnsignedByte || leftKind == _g382.UnsignedShort || leftKind == _g382.UnsignedInteger || leftKind == _g382.SByte)
						{
							int operandIndex = ElvaLin_g791._g804(code, leftOperand, operatorIndex - 1);

							// The cast goes in front of the left operand, which lies before start,
							// so start moves by "(decimal)".Length, 9, and end is rebuilt from the
							// expression length.
							code = code.Insert(operandIndex, "(decimal)");
							
							start = start + "(decimal)".Length;
							
							end = start + expression.Length;
							
							return;
						}
					}
				}
			}
			
			if (end < code.Length)
			{
				char operatorChar = _g3173._g3243(code, end);

				if (operatorChar == '*' || operatorChar == '/' || operatorChar == '+' || operatorChar == '-')
				{					
					int operatorIndex = code.IndexOf(operatorChar, end);

					// An operator followed by '=' is a compound assignment and is left alone. The
					// right-hand cast lies after end, so start and end do not move.
					if (_g3173._g3243(code, operatorIndex + 1) != '=')
					{
						string rightOperand = _g2457.ElvaLin_g2521(code, operatorIndex, _g2455.None).Trim();

						if (!_g2223._g2225(rightOperand))
						{
							_g382 rightKind = _g2733._g2817(rightOperand);

							if (rightKind == _g382.UnsignedByte || rightKind == _g382.UnsignedShort || rightKind == _g382.UnsignedInteger || rightKind == _g382.SByte)
							{
								int operandIndex = ElvaLin_g791._g802(code, rightOperand, operatorIndex + 1);

								code = code.Insert(operandIndex, "(decimal)");
								
								return;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the unsigned-long case, the (double) or (float) cast goes on this expression
		/// itself, at start, whichever side holds the Double or Float operand.
		/// </summary>
		private static void AddFloatingCastsForDecimal(ref string code, string expression, ref int start, ref int end)
		{
			if (end < code.Length && code[end] == '.')
				return;
			
			if (start > 0)
			{
				char operatorChar = _g3173._g3245(code, start - 1);

				if (operatorChar == '*' || operatorChar == '/' || operatorChar == '+' || operatorChar == '-')
				{					
					int operatorIndex = code.LastIndexOf(operatorChar, start - 1);
					
					string leftOperand = _g2457._g2520(code, operatorIndex, _g2455.None).Trim();

					if (!_g2223._g2225(leftOperand))
					{
						_g382 leftKind = _g2733._g2817(leftOperand);

						if (leftKind == _g382.Double)
						{
							// Inserting at start shifts the expression by 8 characters for
							// "(double)" (7 for "(float)"); both bounds are moved so they still
							// bracket the expression.
							code = code.Insert(start, "(double)");
							
							start = start + "(double)".Length;
							
							end = start + expression.Length;
							
							return;
						}
						else if (leftKind == _g382.Float)
						{
							code = code.Insert(start, "(float)");
							
							start = start + "(float)".Length;
							
							end = start + expression.Length;
							
							return;
						}
					}
				}
			}
			
			if (end < code.Length)
			{
				char operatorChar = _g3173._g3243(code, end);

				if (operatorChar == '*' || operatorChar == '/' || operatorChar == '+' || operatorChar == '-')
				{					
					int operatorIndex = code.IndexOf(operatorChar, end);

					if (_g3173._g3243(code, operatorIndex + 1) != '=')
					{
						string rightOperand = _g2457.ElvaLin_g2521(code, operatorIndex, _g2455.None).Trim();

						if (!_g2223._g2225(rightOperand))
						{
							_g382 rightKind = _g2733._g2817(rightOperand);

							if (rightKind == _g382.Double)
							{
								code = code.Insert(start, "(double)");
								
								start = start + "(double)".Length;
								
								end = start + expression.Length;
								
								return;
							}
							else if (rightKind == _g382.Float)
							{
								code = code.Insert(start, "(float)");
								
								start = start + "(float)".Length;
								
								end = start + expression.Length;
								
								return;
							}
						}
					}
				}
			}
		}
	}
