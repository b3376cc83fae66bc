/*
 * Indexes the public members of a loaded .NET assembly by name and uses those indexes to rewrite
 * references found in a code string. Loading runs in stages: LoadTypes and LoadMembers hand
 * ProcessType and ProcessMembers to the base loader as per-type callbacks, ProcessMembers reads
 * properties, methods (through ProcessMethod), constructors and fields into this instance's
 * dictionaries, and LoadExtensionMethods then attaches registered extension methods to each
 * exported type. Each Convert method looks a name up in one dictionary, tries the candidates at a
 * code position with MemberMatcher and edits the ref code string on the first match. Method and
 * constructor calls go through ConvertArguments, which fills optional arguments, applies type
 * conversions and turns ref/out arguments into ref/out expressions, declaring temporaries when
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

class NetReferencedAssembly : ReferencedAssembly
{
	/// <summary>
	/// Keyed by member name ignoring case, so a lookup succeeds however the code spells the name;
	/// the Convert methods then rewrite the spelling to the declared one unless KeepOriginalCase is
	/// set. A name declared on several types holds one entry per type in its list.
	/// </summary>
	private Dictionary<string, List<ReferencedMember>> fields = new Dictionary<string, List<ReferencedMember>>(StringComparer.OrdinalIgnoreCase);
	private Dictionary<string, List<ReferencedMember>> properties = new Dictionary<string, List<ReferencedMember>>(StringComparer.OrdinalIgnoreCase);
	private Dictionary<string, List<ReferencedMember>> functions = new Dictionary<string, List<ReferencedMember>>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Keyed by short type name with case-sensitive comparison; each entry keeps the full name and
	/// generic arity, so types sharing a short name across namespaces or arities stay distinct.
	/// </summary>
	private Dictionary<string, List<EnumerableType>> enumerableTypes = new Dictionary<string, List<EnumerableType>>();
	private Dictionary<string, List<QueryableType>> queryableTypes = new Dictionary<string, List<QueryableType>>();
	/// <summary>
	/// Named (non-default) indexed properties of non-system assemblies, collected in ProcessMembers
	/// and handed to IndexedPropertyConverter by ConvertIndexedProperties.
	/// </summary>
	private List<IndexedProperty> indexedProperties = new List<IndexedProperty>();
	/// <summary>
	/// Static, so it is shared by every instance: it records full type name plus generic arity (for
	/// example "N.Bag" with 1 gives "N.Bag1") for each type whose AsQueryable extension was seen,
	/// so that type is added to QueryableTypeNames at most once across all assemblies.
	/// </summary>
	private static HashSet<string> asQueryableTypes = new HashSet<string>();
	
	/// <summary>
	/// Members callable without arguments: methods with no parameters or an optional first
	/// parameter, one entry per name per type, plus whatever the base LoadTypes adds through this
	/// reference. ConvertParameterlessCall reads it.
	/// </summary>
	private Dictionary<string, List<ParameterlessMember>> parameterlessMembers = new Dictionary<string, List<ParameterlessMember>>(StringComparer.OrdinalIgnoreCase);
	
	/// <summary>
	/// Holds only methods with at least one parameter whose arguments need conversion and that have
	/// no same-arity overload taking a generic parameter in a compared slot; ConvertMethodCall
	/// reads it.
	/// </summary>
	private Dictionary<string, List<ReferencedMethod>> methods = new Dictionary<string, List<ReferencedMethod>>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Static counterpart of asQueryableTypes for AsEnumerable, feeding EnumerableTypeNames once
	/// per full name and arity.
	/// </summary>
	private static HashSet<string> asEnumerableTypes = new HashSet<string>();
	/// <summary>
	/// Keyed by the type's short name, since a constructor call is written with the type name;
	/// filled under the same rules as methods.
	/// </summary>
	private Dictionary<string, List<ReferencedMethod>> constructors = new Dictionary<string, List<ReferencedMethod>>(StringComparer.OrdinalIgnoreCase);
	
	public NetReferencedAssembly(string path) : base(path)
	{
	}
	
	public NetReferencedAssembly(string path, bool silent, out bool success) : base(path, silent, out success)
	{
	}
	
	/// <summary>
	/// Passes ProcessType to the base loader as the per-type callback, together with the
	/// parameterless-member index it may fill.
	/// </summary>
	public void LoadTypes()
	{
		LoadTypes(ProcessType, parameterlessMembers);
	}
	
	/// <summary>
	/// Passes ProcessMembers to the base loader as the per-type callback and forwards the caller's
	/// enumerable and queryable name maps to it.
	/// </summary>
	public void LoadMembers(Dictionary<string, List<GenericTypeReference>> enumerableTypeNames, Dictionary<string, List<GenericTypeReference>> queryableTypeNames)
	{
		LoadMembers(ProcessMembers, enumerableTypeNames, queryableTypeNames);
	}
	
	/// <summary>
	/// Candidates are tried in the order they were added, so the first one MemberMatcher accepts
	/// wins; false means no member under this name matched. Unlike the other Convert methods,
	/// position is not passed back.
	/// </summary>
	public bool ConvertParameterlessCall(ref string code, bool allowInstance, string currentType, string name, int position)
	{
		List<ParameterlessMember> candidates;
		int start;
		int end;
		string qualifiedName;
		string typeArguments;
		bool added;
		if (parameterlessMembers.TryGetValue(name, out candidates))
		{
			foreach (ParameterlessMember member in candidates)
			{
				// The member's HasOverloads flag goes to the matcher as its last argument, and
				// IsSystemAssembly selects the system match mode, as in every Convert method here.
				if (MemberMatcher.Matches(code, member.Name, position, Scope.Global, member.IsStatic, member.TypeFullName, member.IsGenericType, "", out qualifiedName, out typeArguments, currentType, out start, out end, member.GenericParameterCount, member.IsFunction, allowInstance, IsSystemAssembly ? MatchMode.SystemAssembly : MatchMode.Default, member.HasOverloads))
				{
					CallConverter.AddParentheses(ref code, out added, member.Name, position, member.IsFunction, member.ReturnsArray, false);
					
					// Because the lookup is ordinal and case-insensitive, name and member.Name
					// have equal length, so overwriting member.Name.Length characters at position
					// replaces exactly the written name: "count" becomes "Count".
					if (!ConversionOptions.KeepOriginalCase && name != member.Name)
						TextHelper.ReplaceAt(ref code, position, member.Name.Length, member.Name);
					
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns false with null when GetTypeEntry has no entry for this full name and arity;
	/// TryGetStaticMembers below follows the same pattern.
	/// </summary>
	public bool TryGetNestedTypes(string fullTypeName, int genericParameterCount, out List<string> nestedTypeNames)
	{
		TypeEntry entry = GetTypeEntry(fullTypeName, genericParameterCount);
		
		if (entry != null)
		{
			nestedTypeNames = entry.NestedTypeNames;
			return true;
		}
		else
		{
			nestedTypeNames = null;
			return false;
		}
	}
	
	public bool TryGetStaticMembers(string fullTypeName, int genericParameterCount, out List<StaticMember> staticMembers)
	{
		TypeEntry entry = GetTypeEntry(fullTypeName, genericParameterCount);
		
		if (entry != null)
		{
			staticMembers = entry.StaticMembers;
			return true;
		}
		else
		{
			staticMembers = null;
			return false;
		}
	}
	
	/// <summary>
	/// On a match the spelling is corrected, empty parentheses after the name are dropped and the
	/// member's converter rewrites the access; position is then shifted by as much as start moved,
	/// so start going from 10 to 16 advances position by 6.
	/// </summary>
	public bool ConvertPropertyAccess(ref string code, bool allowInstance, string currentType, string name, ref int position)
	{
		List<ReferencedMember> candidates;
		int start;
		int end;
		string qualifiedName;
		string typeArguments;
		bool converted;
		int oldStart;
		if (properties.TryGetValue(name, out candidates))
		{
			foreach (ReferencedMember member in candidates)
			{
				if (MemberMatcher.Matches(code, member.Name, position, Scope.Global, member.IsStatic, member.TypeFullName, member.IsGenericType, "", out qualifiedName, out typeArguments, currentType, out start, out end, member.GenericParameterCount, member.Converter.UsesParentheses, allowInstance, IsSystemAssembly ? MatchMode.SystemAssembly : MatchMode.Default, false))
				{
					if (!ConversionOptions.KeepOriginalCase && name != member.Name)
						TextHelper.ReplaceAt(ref code, position, member.Name.Length, member.Name);
					
					// end is passed by ref so it still marks the end of the access once the "()"
					// is removed, before ConvertAccess uses it.
					CallConverter.RemoveEmptyParentheses(ref code, member.Name, position, ref end);
					
					oldStart = start;
					member.Converter.ConvertAccess(ref code, qualifiedName, ref start, ref end, "", out converted);
					
					position += start - oldStart;
					
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same flow as ConvertPropertyAccess, but MatchesField takes no type arguments, generic arity
	/// or overload flag, and no parentheses are removed.
	/// </summary>
	public bool ConvertFieldAccess(ref string code, bool allowInstance, string currentType, string name, ref int position)
	{
		List<ReferencedMember> candidates;
		int start;
		int end;
		string qualifiedName;
		bool converted;
		int oldStart;
		if (fields.TryGetValue(name, out candidates))
		{
			foreach (ReferencedMember member in candidates)
			{
				if (MemberMatcher.MatchesField(code, member.Name, position, Scope.Global, member.IsStatic, member.TypeFullName, member.IsGenericType, "", out qualifiedName, currentType, out start, out end, member.Converter.UsesParentheses, allowInstance, IsSystemAssembly ? MatchMode.SystemAssembly : MatchMode.Default))
				{
					if (!ConversionOptions.KeepOriginalCase && name != member.Name)
						TextHelper.ReplaceAt(ref code, position, member.Name.Length, member.Name);
					
					oldStart = start;
					member.Converter.ConvertAccess(ref code, qualifiedName, ref start, ref end, "", out converted);
					
					position += start - oldStart;
					
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Classifies one type: enums go only to AddEnum; non-primitive value types become structures
	/// and types; classes and interfaces get a type entry, extension-method collection, nested type
	/// names and events unless skipMembers is set. The delegate check at the end runs regardless of
	/// which branch was taken.
	/// </summary>
	private void ProcessType(System.Type type, string typeName, string fullTypeName, int genericParameterCount, bool skipMembers)
	{
		// Short type names are registered globally only for non-system assemblies.
		if (!IsSystemAssembly)
		{
			TypeNameRegistry.Register(typeName);		
		}
		
		if (type.IsEnum)
		{	
			AddEnum(fullTypeName, typeName);
		}
		else if (type.IsValueType && !type.IsPrimitive)
		{
			// IsPrimitive excludes types such as Int32 and Double, while non-primitive structs
			// such as Decimal or DateTime land here; skipMembers does not affect this branch.
			AddStructure(fullTypeName, typeName);
			AddType(type, typeName, fullTypeName);
		}
		else if (type.IsInterface || type.IsClass)
		{
			if (!skipMembers)
			{
				AddType(type, typeName, fullTypeName);	
				
				if (type.IsClass)
				{
					// The registry is given this instance, which LoadExtensionMethods later
					// iterates back over as extension sources.
					ExtensionMethodRegistry.Collect(this, type, fullTypeName, genericParameterCount);
					
					Type[] nestedTypes = type.GetNestedTypes(BindingFlags.Public);
					if (nestedTypes != null)
					{
						TypeEntry entry;
						// A generic type's entry is looked up by its arity and a non-generic one
						// by 0. The entry is dereferenced without a null check, so this relies on
						// AddType above having registered the type under the same name and arity.
						if (type.IsGenericType)
						{
							entry = GetTypeEntry(fullTypeName, genericParameterCount);
						}
						else
						{
							entry = GetTypeEntry(fullTypeName, 0);
						}
						
						foreach (Type nestedType in nestedTypes)
						{
							// Only the reflection Name is stored, so a generic nested type is
							// recorded with its backtick arity suffix, for example "Node`1".
							entry.NestedTypeNames.Add(nestedType.Name);
						}
					}
				}			
				
				// Each event is recorded with its handler's type name and generic type name; the
				// array suffix from GetTypeNames is not used.
				EventInfo[] events = type.GetEvents(ReflectionHelper.MemberFlags);
				
				if (events != null && events.Length > 0)
				{
					string handlerTypeName;
					string handlerGenericTypeName;
					string handlerArraySuffix;
					foreach (EventInfo eventInfo in events)
					{
						ReflectionHelper.GetTypeNames(eventInfo.EventHandlerType, out handlerTypeName, out handlerGenericTypeName, out handlerArraySuffix);
					
						AddEvent(typeName, new ReferencedEvent(eventInfo.Name, fullTypeName, handlerTypeName, handlerGenericTypeName));
					}
				}
			}
		}
		
		// A delegate's signature is read from its Invoke method: every parameter is recorded as
		// neither optional nor by-ref, with no default value, an empty GenericPosition and its
		// type name mapped through TypeNameMapper.
		if (ReflectionHelper.IsDelegateType(type, typeName))
		{
			MethodInfo invokeMethod = type.GetMethod("Invoke");
			if (invokeMethod != null)
			{
				List<ReferencedParameter> parameters = new List<ReferencedParameter>();
				ParameterInfo[] parameterInfos = invokeMethod.GetParameters();
				if (parameterInfos != null)
				{
					string parameterTypeName = "";
					string genericTypeName = "";
					string arraySuffix = "";
					foreach (ParameterInfo parameterInfo in parameterInfos)
					{
						ReflectionHelper.GetTypeNames(parameterInfo.ParameterType, out parameterTypeName, out genericTypeName, out arraySuffix);
						parameters.Add(new ReferencedParameter(parameterInfo.Name, false, false, "", TypeNameMapper.Map(parameterTypeName), arraySuffix, genericTypeName, new GenericPosition(), false));
					}
				}
								
				AddDelegate(typeName, new ReferencedDelegate(fullTypeName, genericParameterCount, parameters));				
			}
		}
	}
	
	/// <summary>
	/// Indexes one type's members: generic types are first tagged as enumerable or queryable, then
	/// properties, methods (through ProcessMethod sharing per-type collections), public
	/// constructors and fields are added. Protected members reach the type's own lists through
	/// AddProperty, AddMethod and AddField but not the name lookups; interfaces skip constructors
	/// and fields.
	/// </summary>
	private void ProcessMembers(System.Type type, TypeEntry entry, string typeName, string fullTypeName, Type[] typeArguments, int genericParameterCount, SpecialType specialType, Dictionary<string, List<GenericTypeReference>> enumerableTypeNames, Dictionary<string, List<GenericTypeReference>> queryableTypeNames, bool skipModuleCheck, bool skipItem)
	{
		if (type.IsGenericType)
		{	
			// In the system assembly IEnumerable`1 itself is not recorded as an enumerable type;
			// every other generic type implementing it is, and IQueryable`1 is handled the same
			// way below.
			if (!IsSystemAssembly || type.FullName != "System.Collections.Generic.IEnumerable`1")
			{			
				if (ReflectionHelper.ImplementsEnumerable(type))
				{
					AddEnumerableType(fullTypeName, typeName, genericParameterCount);
				}		
			}
			
			if (!IsSystemAssembly || type.FullName != "System.Linq.IQueryable`1")
			{	
				if (ReflectionHelper.ImplementsQueryable(type))
				{
					AddQueryableType(fullTypeName, typeName, genericParameterCount);
				}	
			}
		}
		
		bool isModule;
			
		// With skipModuleCheck the type is never treated as a module, so none of its members are
		// registered as module members.
		if (skipModuleCheck)
		{
			isModule = false;
		}
		else
		{
			CheckModule(type, typeName, IsSystemAssembly, out isModule);
		}		
		
		// Fetched lazily, at most once per type, and only when a named indexed property needs
		// checking.
		MemberInfo[] defaultMembers = null;
				
		bool usesItemOf = ReflectionHelper.UsesItemOf(fullTypeName);

		MethodInfo accessor;
		string propertyName;
		bool isStatic;
		bool isProtected;
		string propertyTypeName;
		string genericTypeName;
		string arraySuffix;
		int genericPosition;
		GenericPosition genericInfo;
		ReferencedMember member;
		
		foreach (PropertyInfo property in type.GetProperties(ReflectionHelper.MemberFlags))
		{
			// "Item" is the name reflection gives a C# indexer, so skipItem drops the type's
			// indexer.
			if (skipItem && property.Name == "Item")
			{
				continue;
			}

			if (usesItemOf && property.Name == "ItemOf")
			{
				continue;
			}

			if (!IsSystemAssembly && ReflectionHelper.IsHiddenName(property.Name))
			{
				continue;
			}

			// Properties for which GetAccessor yields nothing are skipped entirely.
			accessor = ReflectionHelper.GetAccessor(property);
			
			if (accessor == null)
			{
				continue;
			}
			
			if (CSharpKeywords.IsReserved(property.Name) || CSharpKeywords.IsContextual(property.Name))
			{
				//C# allows these words to be used as property names so prepend with @ to show that the name of the property should be used.
				propertyName = "@" + property.Name;
			}
			else
			{
				propertyName = property.Name;
			}
			
			// PropertyInfo has no IsStatic or IsFamily, so both come from the accessor; IsFamily
			// is true only for protected, not protected internal.
			isStatic = accessor.IsStatic;
			isProtected = accessor.IsFamily;
			
			ReflectionHelper.GetTypeNames(property.PropertyType, out propertyTypeName, out genericTypeName, out arraySuffix);
			
			// Records which of the declaring type's parameters the property's type is: a property
			// typed TValue in Dictionary<TKey, TValue> gets 1, and any non-parameter type gets -1.
			genericPosition = property.PropertyType.IsGenericParameter ? property.PropertyType.GenericParameterPosition : -1;
			
			genericInfo = new GenericPosition(genericPosition, -1);
			
			if (genericTypeName.Length > 0)
			{
				GenericTypeHelper.Register(genericTypeName);
			}
			
			member = new ReferencedMember(MemberKind.Properties, propertyName, propertyTypeName, isProtected, isStatic, fullTypeName, type.IsGenericType, genericParameterCount, property.CanWrite, genericTypeName, arraySuffix, null, 0, genericInfo, false, IsSystemAssembly);
			
			// Every property, protected ones included, is added to the type; only non-protected
			// ones continue to the lookups below.
			AddProperty(typeName, member, accessor.IsAbstract);
			
			if (!isProtected)
			{
				if (isModule)
				{
					AddModuleMember(propertyName, typeName, 0, 0, type.Namespace, false, true);
				}
				
				AddMember(member);
				
				if (isStatic)
				{
					// Static properties are listed on the type entry with a flag telling whether
					// the property's type is an array.
					entry.StaticMembers.Add(new StaticMember(propertyName, false, true, false, false, 0, 0, false, arraySuffix.Length > 0));
				}				
				
				// Stored under propertyName, which carries the "@" prefix for keyword names, so
				// such a property is found only by "@name".
				DictionaryHelper.AddToList<ReferencedMember>(properties, member, propertyName);
				
				// Indexed properties are collected only for non-system assemblies; any exception
				// while reading one is swallowed so the remaining properties still load.
				if (!IsSystemAssembly)
				{
					try
					{
						ParameterInfo[] indexParameters = property.GetIndexParameters();
						if (indexParameters.Length > 0)
						{
							bool isDefault = false;
							if (defaultMembers == null)
							{
								defaultMembers = type.GetDefaultMembers();
							}
							
							for (int index = 0; index < defaultMembers.Length; index++)
							{
								// A property listed among the type's default members is its
								// indexer and is left out; only named indexed properties are kept.
								if (defaultMembers[index].Name == propertyName)
								{
									isDefault = true;
									break;
								}	
							}
							
							if (!isDefault)
							{
								string getterName = "";
								if (property.CanRead)
								{
									MethodInfo getter = property.GetGetMethod();
									if (getter != null)
									{
										getterName = getter.Name;
									}								
								}
								
								string setterName = "";
								if (property.CanWrite)
								{
									MethodInfo setter = property.GetSetMethod();
									if (setter != null)
									{
										setterName = setter.Name;
									}		
								}
								// GetGetMethod and GetSetMethod with no argument return only
								// public accessors, so the property is recorded only when at least
								// one accessor is public.
								if (getterName.Length > 0 || setterName.Length > 0)
								{
									// Whether the index is optional is taken from the first index
									// parameter only.
									IndexedProperty indexedProperty = new IndexedProperty(propertyName, getterName, setterName, typeName, fullTypeName, property.PropertyType.IsArray, indexParameters[0].IsOptional, isStatic);
									
									indexedProperties.Add(indexedProperty);
								}
							}
							
						}
					}
					catch
					{
					
					}
				}
			}
			
		}
						

		string fieldName;
		bool isStaticField;
		string fieldTypeName;
		string fieldGenericTypeName;
		string fieldArraySuffix;
		bool isProtectedField;
		int fieldGenericPosition;
		GenericPosition fieldGenericInfo;
		ReferencedMember fieldMember;
		
		// Per-type working collections, created on first use inside ProcessMethod and shared
		// across its calls by ref; they are merged into the instance dictionaries only after every
		// method has been seen.
		Dictionary<string, ParameterlessMember> parameterless = null;
		HashSet<string> overloadedNames = null;
		Dictionary<string, ReferencedMember> functionsByKey = null;
		HashSet<string> conflictingKeys = null;
		Dictionary<string, StaticMember> staticMethods = null;
		HashSet<string> instanceKeys = null;

		MethodInfo[] methodInfos = type.GetMethods(ReflectionHelper.MemberFlags);

		// Each method is processed with the whole array so ProcessMethod can compare it with its
		// same-name overloads.
		for (int methodIndex = 0; methodIndex < methodInfos.Length; methodIndex++)
		{
			ProcessMethod(type, false, methodInfos, methodIndex, methodInfos[methodIndex], fullTypeName, typeName, genericParameterCount, specialType, isModule, typeArguments, ref staticMethods, ref instanceKeys, ref conflictingKeys, ref functionsByKey, ref parameterless, ref overloadedNames);
		}
		
		// One parameterless entry per name for this type is appended to the instance index.
		if (parameterless != null)
		{
			foreach (string key in parameterless.Keys)
			{
				DictionaryHelper.AddToList<ParameterlessMember>(parameterlessMembers, parameterless[key], key);
			}
		}
		
		if (staticMethods != null)
		{
			foreach (string key in staticMethods.Keys)
			{
				entry.StaticMembers.Add(staticMethods[key]);
			}
		}	
		
		// functionsByKey is keyed by name plus parameter count, but the instance index is keyed by
		// name alone, so overloads of one name that survived conflict checks end up in one list.
		if (functionsByKey != null)
		{
			foreach (string key in functionsByKey.Keys)
			{
				DictionaryHelper.AddToList<ReferencedMember>(functions, functionsByKey[key], functionsByKey[key].Name);
			}
		}
		
		if (!type.IsInterface)
		{
			// GetConstructors with no arguments returns only public instance constructors.
			ConstructorInfo[] constructorInfos = type.GetConstructors();

			for (int constructorIndex = 0; constructorIndex < constructorInfos.Length; constructorIndex++)
			{
				// An exception while reading or comparing a constructor drops just that
				// constructor.
				try
				{
					ParameterInfo[] parameterInfos = constructorInfos[constructorIndex].GetParameters();
					// Parameterless constructors are never registered, since they have no
					// arguments to convert.
					if (parameterInfos.Length == 0)
					{
						continue;
					}
					
					int requiredCount;
					List<bool> convertibleParameters;
					List<string> parameterTypeNames;
					bool needsConversion;
					bool hasParamArray;
										
					List<ReferencedParameter> parameters = ParameterBuilder.Build(parameterInfos, typeArguments, null, out requiredCount, out convertibleParameters, out parameterTypeNames, out needsConversion, out hasParamArray);
					
					bool overloadsDiffer = false;
					bool hasGenericOverload = false;
					
					// Only when some parameter needs conversion is the constructor compared with
					// each other constructor of the same parameter count.
					if (needsConversion)
					{
						for (int otherIndex = 0; otherIndex < constructorInfos.Length; otherIndex++)
						{
							if (otherIndex == constructorIndex)
							{
								continue;
							}
							
							ParameterInfo[] otherParameterInfos = constructorInfos[otherIndex].GetParameters();
							
							if (otherParameterInfos.Length != parameterInfos.Length)
							{
								continue;
							}
							
							int otherRequiredCount;
							List<bool> otherConvertibleParameters;
							List<string> otherTypeNames;
							bool otherNeedsConversion;
							bool otherHasParamArray;
											
							ParameterBuilder.Build(otherParameterInfos, typeArguments, null, out otherRequiredCount, out otherConvertibleParameters, out otherTypeNames, out otherNeedsConversion, out otherHasParamArray);
							
							for (int parameterIndex = 0; parameterIndex < parameterInfos.Length; parameterIndex++)
							{
								if (!convertibleParameters[parameterIndex])
								{
									continue;
								}
								
								// If the other constructor takes a generic parameter in a
								// convertible slot, comparison stops and this constructor is not
								// registered.
								if (otherParameterInfos[parameterIndex].ParameterType.IsGenericParameter)
								{
									hasGenericOverload = true;
									break;
								}

								if (parameterTypeNames[parameterIndex] == otherTypeNames[parameterIndex])
								{
									continue;
								}
								
								// Differing type names in a convertible slot mark the overloads as
								// distinct; when the slot's default conversion allows it, the
								// other type is added as an alternate if TypeMatcher deems it
								// convertible.
								overloadsDiffer = true;
								
								TypeConversion conversion = parameters[parameterIndex].GetDefaultConversion();
								if (conversion != null && conversion.AllowsAlternateTypes)
								{
									ConvertibleType alternateType = TypeMatcher.ParseType(otherTypeNames[parameterIndex]);
									if (TypeMatcher.IsConvertible(alternateType))
									{
										parameters[parameterIndex].AlternateTypes.Add(alternateType);			
									}
								}
							}
							if (hasGenericOverload)
							{
								break;
							}
						}
					}
					
					// Registered only when at least one argument needs conversion and no generic
					// overload was found.
					if (!needsConversion || hasGenericOverload)
					{
						continue;
					}
						
					// The type name serves as both the member name and the type name, because a
					// constructor call is written with the type's name.
					ReferencedMethod constructor = new ReferencedMethod(typeName, typeName, fullTypeName, type.IsGenericType, false, constructorInfos[constructorIndex].IsStatic, false, parameterInfos.Length, requiredCount, parameters, overloadsDiffer, hasParamArray);
					
					DictionaryHelper.AddToList<ReferencedMethod>(constructors, constructor, typeName);
				}
				catch
				{
				}
			}
		
			FieldInfo[] fieldInfos = type.GetFields(ReflectionHelper.MemberFlags);				
			foreach (FieldInfo fieldInfo in fieldInfos)
			{
				// Special-name and hidden fields are skipped in every assembly; hidden names only
				// outside the system assembly.
				if (fieldInfo.IsSpecialName || ReflectionHelper.IsHiddenField(fieldInfo))
				{
					continue;
				}
				
				if (!IsSystemAssembly && ReflectionHelper.IsHiddenName(fieldInfo.Name))
				{
					continue;
				}
				
				if (CSharpKeywords.IsReserved(fieldInfo.Name) || CSharpKeywords.IsContextual(fieldInfo.Name))
				{
					//C# allows these words to be used as field names so prepend with @ to show that the name of the field should be used.
					fieldName = "@" + fieldInfo.Name;
				}
				else
				{
					fieldName = fieldInfo.Name;
				}
				
				isStaticField = fieldInfo.IsStatic;
				
				ReflectionHelper.GetTypeNames(fieldInfo.FieldType, out fieldTypeName, out fieldGenericTypeName, out fieldArraySuffix);
				
				// Static fields are listed on the type entry before the protected check, so
				// protected static fields appear there too, unlike protected static properties.
				if (isStaticField)
				{
					entry.StaticMembers.Add(new StaticMember(fieldName, true, false, false, false, 0, 0, false, fieldArraySuffix.Length > 0));
				}
				
				isProtectedField = fieldInfo.IsFamily;
				
				fieldGenericPosition = fieldInfo.FieldType.IsGenericParameter ? fieldInfo.FieldType.GenericParameterPosition : -1;

				fieldGenericInfo = new GenericPosition(fieldGenericPosition, -1);
				
				if (fieldGenericTypeName.Length > 0)
				{
					GenericTypeHelper.Register(fieldGenericTypeName);
				}
				
				fieldMember = new ReferencedMember(MemberKind.Fields, fieldName, fieldTypeName, isProtectedField, isStaticField, fullTypeName, type.IsGenericType, genericParameterCount, false, fieldGenericTypeName, fieldArraySuffix, null, 0, fieldGenericInfo, false, IsSystemAssembly);
				
				AddField(typeName, fieldMember);
				
				if (!isProtectedField)
				{
					if (isModule)
					{
						AddModuleField(fieldName, typeName, type.Namespace);
					}
					
					AddMember(fieldMember);
					
					// Fields of the System.String special type stay out of the field lookup,
					// though they are still added to the type and members above.
					if (specialType != SpecialType.SystemString)
					{
						DictionaryHelper.AddToList<ReferencedMember>(fields, fieldMember, fieldName);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Filters one method, builds its member record and updates the shared per-type collections:
	/// static and instance keys, functions with conflict tracking, parameterless entries and
	/// overload flags. Methods with parameters that need conversion are also compared with their
	/// overloads and added to the methods index. For extension methods the first parameter, the
	/// extended instance, is removed and the method is treated as an instance method.
	/// </summary>
	private void ProcessMethod(System.Type type, bool isExtension, MethodInfo[] allMethods, int methodIndex, MethodInfo method, string fullTypeName, string typeName, int genericParameterCount, SpecialType specialType, bool isModule, Type[] typeArguments, ref Dictionary<string, StaticMember> staticMethods, ref HashSet<string> instanceKeys, ref HashSet<string> conflictingKeys, ref Dictionary<string, ReferencedMember> functionsByKey, ref Dictionary<string, ParameterlessMember> parameterless, ref HashSet<string> overloadedNames)
	{
		if (ReflectionHelper.IsHiddenMethod(method))
		{
			return;
		}
		
		if (method.IsSpecialName)
		{
			return;
		}
		
		// Methods named in ObjectMethodNames are skipped, except ToString on the Convert special
		// type.
		if (ReflectionHelper.ObjectMethodNames.Contains(method.Name))
		{
			if (specialType != SpecialType.SystemConvert || method.Name != "ToString")
			{
				return;
			}
		}
		
		if (!IsSystemAssembly && ReflectionHelper.IsHiddenName(method.Name))
		{
			return;
		}
		
		string name;
		if (CSharpKeywords.IsReserved(method.Name) || CSharpKeywords.IsContextual(method.Name))
		{
			//C# allows these words to be used as method names so prepend with @ to show that the name of the method should be used.
			name = "@" + method.Name;
		}
		else
		{
			name = method.Name;
		}
		
		// Math functions listed in MathFunctionNames are skipped.
		if (specialType == SpecialType.SystemMath && TypeMatcher.MathFunctionNames.Contains(name))
		{	
			return;
		}
		
		bool isProtected = method.IsFamily;
		
		// A method counts as a function when it returns anything but void; subs get empty return
		// type names.
		bool isFunction = method.ReturnType != typeof(void);
		
		string returnTypeName;
		string genericTypeName;
		string arraySuffix;
		if (isFunction)
		{	
			ReflectionHelper.GetTypeNames(method.ReturnType, out returnTypeName, out genericTypeName, out arraySuffix);
		}
		else
		{
			returnTypeName = "";
			genericTypeName = "";
			arraySuffix = "";
		}
		
		ParameterInfo[] parameterInfos = method.GetParameters();
		
		Type[] methodTypeArguments;
		
		if (isExtension)
		{
			// An extension returning its TSource element has that name rewritten to T in the
			// return names, and method type arguments are left null for the later position and
			// parameter lookups.
			if (returnTypeName == "TSource")
			{
				methodTypeArguments = null;
				
				TextHelper.ReplaceWord(ref returnTypeName, "TSource", "T", true, false, true);
				TextHelper.ReplaceWord(ref genericTypeName, "TSource", "T", true, false, true);
				TextHelper.ReplaceWord(ref arraySuffix, "TSource", "T", true, false, true);
			}
			else
			{
				methodTypeArguments = method.GetGenericArguments();
			}
		}
		else
		{
			methodTypeArguments = method.GetGenericArguments();
		}
		
		if (isExtension)
		{
			// The first AsQueryable seen for a given full name and arity, across all instances,
			// adds the type to QueryableTypeNames unless it is already a registered type;
			// AsEnumerable does the same for EnumerableTypeNames.
			if (name == "AsQueryable")
			{
				if (!asQueryableTypes.Contains(fullTypeName + genericParameterCount))
				{
					asQueryableTypes.Add(fullTypeName + genericParameterCount);
					if (!IsRegisteredType(fullTypeName, typeName, genericParameterCount))
					{
						if (!QueryableTypeNames.ContainsKey(typeName))
						{
							QueryableTypeNames.Add(typeName, new List<GenericTypeReference>());
						}
						QueryableTypeNames[typeName].Add(new GenericTypeReference(fullTypeName, genericParameterCount));
					}
				}
			}			
			else if (name == "AsEnumerable")
			{
				if (!asEnumerableTypes.Contains(fullTypeName + genericParameterCount))
				{
					asEnumerableTypes.Add(fullTypeName + genericParameterCount);
					if (!IsRegisteredType(fullTypeName, typeName, genericParameterCount))
					{
						if (!EnumerableTypeNames.ContainsKey(typeName))
						{
							EnumerableTypeNames.Add(typeName, new List<GenericTypeReference>());
						}
						EnumerableTypeNames[typeName].Add(new GenericTypeReference(fullTypeName, genericParameterCount));
					}	
				}
			}
		}
		
		GenericPosition returnGenericPosition;
		if (isFunction)
		{
			returnGenericPosition = GenericTypeHelper.GetGenericPosition(typeArguments, methodTypeArguments, returnTypeName, genericTypeName, arraySuffix);
		}
		else
		{
			returnGenericPosition = null;
		}

		int requiredCount;
		List<bool> convertibleParameters;
		List<string> parameterTypeNames;
		bool needsConversion;
		bool hasParamArray;
		List<ReferencedParameter> parameters = ParameterBuilder.Build(parameterInfos, typeArguments, methodTypeArguments, out requiredCount, out convertibleParameters, out parameterTypeNames, out needsConversion, out hasParamArray);
		
		int parameterCount = (parameters == null ? 0 : parameters.Count);
		
		if (genericTypeName.Length > 0)
		{
			GenericTypeHelper.Register(genericTypeName);
		}
		
		bool isStatic;
		// The extension's first parameter is the extended instance, so it is removed and both
		// counts drop by one: Where(source, predicate) becomes a one-parameter instance method.
		if (isExtension)
		{
			isStatic = false;
			parameterCount -= 1;
			requiredCount -= 1;
			parameters.RemoveAt(0);
		}
		else
		{
			isStatic = method.IsStatic;
		}
		
		ReferencedMember member = new ReferencedMember(MemberKind.Methods, name, returnTypeName, isProtected, isStatic, fullTypeName, type.IsGenericType, genericParameterCount, false, genericTypeName, arraySuffix, parameters, requiredCount, returnGenericPosition, isFunction, IsSystemAssembly);
		
		// Keyed by name and parameter count, so Parse with one parameter gives "Parse1". A static
		// overload is listed only while no instance method shares its key, and an instance method
		// removes any static entry with that key, so the result does not depend on method order.
		string key = name + parameterCount;
		if (isStatic)
		{
			if (staticMethods == null)
			{
				staticMethods = new Dictionary<string, StaticMember>();
			}
			if (!staticMethods.ContainsKey(key) && (instanceKeys == null || !instanceKeys.Contains(key)))
			{
				staticMethods.Add(key, new StaticMember(name, false, false, isFunction, parameterCount > 0, parameterCount, requiredCount, false, arraySuffix.Length > 0));
			}
		}
		else
		{
			if (instanceKeys == null)
			{
				instanceKeys = new HashSet<string>();
			}
			if (!instanceKeys.Contains(key))
			{
				instanceKeys.Add(key);
			}
			if (staticMethods != null && staticMethods.ContainsKey(key))
			{
				staticMethods.Remove(key);
			}
		}
		
		// Every method, protected or not, is added to the type; protected ones stop here.
		AddMethod(typeName, member, method.IsAbstract);
		
		if (isProtected)
		{
			return;
		}
		
		if (isModule)
		{
			AddModuleMember(name, typeName, parameterCount, requiredCount, type.Namespace, isFunction, false);
		}
		
		bool returnsArray;
		if (isFunction)
		{
			returnsArray = method.ReturnType.IsArray;
			
			AddMember(member);
			
			// Functions with no parameters whose names are in CommonFunctionNames stay out of the
			// function index.
			if (parameterCount != 0 || !ReflectionHelper.CommonFunctionNames.Contains(name))
			{
				string functionKey = name + parameterCount;
				// The first function under a key is kept; a later one with another return type
				// removes the key and blocks it for the rest of the type. With Get returning Int32
				// and then String, both with one parameter, "Get1" is dropped and any third "Get1"
				// ignored.
				if (conflictingKeys == null || !conflictingKeys.Contains(functionKey))
				{
					if (functionsByKey == null)
					{
						functionsByKey = new Dictionary<string, ReferencedMember>();
					}
					ReferencedMember existing;
					if (functionsByKey.TryGetValue(functionKey, out existing))
					{
						if (existing.ReturnType != returnTypeName)
						{
							functionsByKey.Remove(functionKey);
							if (conflictingKeys == null)
							{
								conflictingKeys = new HashSet<string>();
							}
							conflictingKeys.Add(functionKey);
						}
					}
					else
					{
						functionsByKey.Add(functionKey, member);
					}
				}
			}
		}
		else
		{
			returnsArray = false;
		}
		
		// A method with no parameters, or with an optional first parameter, can be called without
		// arguments; the first such method per name wins, and HasOverloads is set when the name
		// was already seen with a required first parameter.
		if (parameterCount == 0)
		{
			if (isFunction && !CallConverter.ExcludedFunctions.Contains(name) || !isFunction && !CallConverter.ExcludedSubs.Contains(name))
			{
				if (parameterless == null)
				{
					parameterless = new Dictionary<string, ParameterlessMember>();
				}
				if (!parameterless.ContainsKey(name))
				{
					ParameterlessMember parameterlessMember = new ParameterlessMember(name, isFunction, fullTypeName, type.IsGenericType, isStatic, returnsArray);					
					parameterless.Add(name, parameterlessMember);
					
					if (overloadedNames != null && overloadedNames.Contains(name))
					{
						parameterlessMember.HasOverloads = true;						
					}
				}
			}
		}
		else if (parameters[0].IsOptional)
		{
			if (isFunction && !CallConverter.ExcludedFunctions.Contains(name) || !isFunction && !CallConverter.ExcludedSubs.Contains(name))
			{
				if (parameterless == null)
				{
					parameterless = new Dictionary<string, ParameterlessMember>();
				}
				if (!parameterless.ContainsKey(name))
				{
					ParameterlessMember parameterlessMember = new ParameterlessMember(name, isFunction, fullTypeName, type.IsGenericType, isStatic, returnsArray);					
					parameterless.Add(name, parameterlessMember);
					
					if (overloadedNames != null && overloadedNames.Contains(name))
					{
						parameterlessMember.HasOverloads = true;						
					}
				}
			}
		}
		else
		{
			// A required first parameter records the name as overloaded and flags any
			// parameterless entry already stored, so the flag is set whichever overload comes
			// first.
			if (overloadedNames == null)
			{
				overloadedNames = new HashSet<string>();
			}
			overloadedNames.Add(name);
			
			ParameterlessMember existingMember;
			if (parameterless != null && parameterless.TryGetValue(name, out existingMember))
			{
				existingMember.HasOverloads = true;
			}
		}
		
		// Only methods with parameters that need conversion reach the methods index; Convert
		// methods starting with "To" are left out. An exception here drops only that index entry,
		// while earlier registrations remain.
		if (parameterCount > 0)
		{
			try
			{
				if (needsConversion)
				{
					if (specialType == SpecialType.SystemConvert && TextSearch.StartsWith(name, "To"))
					{
						return;
					}
					
					bool overloadsDiffer = false;
					bool hasGenericOverload = false;
					
					for (int otherIndex = 0; otherIndex < allMethods.Length; otherIndex++)
					{
						// Overloads are matched on the reflection name, so a keyword name's "@"
						// prefix does not interfere; the method itself and hidden methods are
						// skipped.
						if (otherIndex != methodIndex && !ReflectionHelper.IsHiddenMethod(allMethods[otherIndex]) && allMethods[otherIndex].Name == method.Name)
						{
							ParameterInfo[] otherParameterInfos = allMethods[otherIndex].GetParameters();
							
							// For extensions, ParameterInfo arrays and the lists from
							// ParameterBuilder still hold the instance parameter while parameters
							// has had it removed, hence the offset: with two infos, parameters[0]
							// pairs with convertibleParameters[1].
							int offset = isExtension ? 1 : 0;
							if (otherParameterInfos.Length == parameterCount + offset)
							{ 			
								Type[] otherTypeArguments = allMethods[otherIndex].GetGenericArguments();

								int otherRequiredCount;
								List<bool> otherConvertibleParameters;
								List<string> otherTypeNames;
								bool otherNeedsConversion;
								bool otherHasParamArray;
											
								List<ReferencedParameter> otherParameters = ParameterBuilder.Build(otherParameterInfos, typeArguments, otherTypeArguments, out otherRequiredCount, out otherConvertibleParameters, out otherTypeNames, out otherNeedsConversion, out otherHasParamArray);
								
								for (int parameterIndex = 0; parameterIndex < parameterCount; parameterIndex++)
								{
									if (convertibleParameters[parameterIndex + offset])
									{
										// A slot that is ref or out in only one overload is enough
										// to mark the overloads as differing.
										if (parameters[parameterIndex].IsOut != otherParameters[parameterIndex + offset].IsOut || parameters[parameterIndex].IsRef != otherParameters[parameterIndex + offset].IsRef)
										{
											overloadsDiffer = true;
										}
										else
										{
											if (otherParameterInfos[parameterIndex + offset].ParameterType.IsGenericParameter)
											{
												hasGenericOverload = true;
												break;
											}
											
											if (parameterTypeNames[parameterIndex + offset] != otherTypeNames[parameterIndex + offset])
											{
												overloadsDiffer = true;
												
												TypeConversion conversion = parameters[parameterIndex].GetDefaultConversion();
												if (conversion != null && conversion.AllowsAlternateTypes)
												{
													ConvertibleType alternateType = TypeMatcher.ParseType(otherTypeNames[parameterIndex + offset]);
													if (TypeMatcher.IsConvertible(alternateType))
													{
														parameters[parameterIndex].AlternateTypes.Add(alternateType);			
													}
												}
											}
										}
									}
								}
								
								// A generic parameter in any overload's convertible slot stops the
								// comparison and keeps the method out of the methods index.
								if (hasGenericOverload)
								{
									break;
								}
							}
						}
					}
					
					if (!hasGenericOverload)
					{
						ReferencedMethod referencedMethod = new ReferencedMethod(name, typeName, fullTypeName, type.IsGenericType, isFunction, isStatic, returnsArray, parameterCount, requiredCount, parameters, overloadsDiffer, hasParamArray);
						DictionaryHelper.AddToList<ReferencedMethod>(methods, referencedMethod, name);
					}
				}
			}
			catch
			{
			}
		}
	}
	
	/// <summary>
	/// Attaches extension methods gathered in ExtensionMethodRegistry to every exported type of
	/// this assembly that they apply to, using the same ProcessMethod path with isExtension set. It
	/// does nothing when no assembly is loaded and stops as soon as cancellation or closing is
	/// requested.
	/// </summary>
	public void LoadExtensionMethods()
	{
		if (LoadedAssembly == null)
		{
			return;
		}
		
		string typeName;
		string fullTypeName;
		Type[] typeArguments;
		int genericParameterCount;
		
		Dictionary<string, ParameterlessMember> parameterless;
		HashSet<string> overloadedNames;
		Dictionary<string, ReferencedMember> functionsByKey;
		HashSet<string> conflictingKeys;
		Dictionary<string, StaticMember> staticMethods;
		HashSet<string> instanceKeys;
		MethodInfo[] extensionMethods;
		
		foreach (Type type in LoadedAssembly.GetExportedTypes())
		{
			if (App.CancelRequested)
			{
				break;
			}
			if (App.Closing)
			{
				break;
			}
			
			if (ReflectionHelper.IsExcludedType(type))
			{
				continue;
			}

			// Types for which SplitTypeName yields an empty full name are skipped.
			ReflectionHelper.SplitTypeName(type, out typeName, out fullTypeName);
			if (fullTypeName.Length == 0)
			{
				continue;
			}
			
			// typeArguments come from the type's own generic arguments so parameter and return
			// positions can be resolved against them.
			if (type.IsGenericType)
			{
				typeArguments = type.GetGenericArguments();
				genericParameterCount = typeArguments.Length;
			}
			else
			{
				typeArguments = null;
				genericParameterCount = 0;
			}
			
			foreach (NetReferencedAssembly source in ExtensionMethodRegistry.Methods.Keys)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (App.Closing)
				{
					return;
				}
				
				// Registry sources that ReflectionHelper does not accept as extension sources are
				// skipped.
				if (!ReflectionHelper.IsExtensionSource(source))
				{
					continue;
				}
				
				foreach (string key in ExtensionMethodRegistry.Methods[source].Keys)
				{
					if (App.CancelRequested)
					{
						return;
					}
					if (App.Closing)
					{
						return;
					}
					
					if (!ExtensionMethodRegistry.Applies(key, type, fullTypeName, genericParameterCount))
					{
						continue;
					}
					
					// The working collections are reset per registry key, so overload and conflict
					// tracking apply only among that key's methods.
					parameterless = null;
					overloadedNames = null;
					functionsByKey = null;
					conflictingKeys = null;
					staticMethods = null;
					instanceKeys = null;
					extensionMethods = ExtensionMethodRegistry.Methods[source][key].ToArray();
					for (int methodIndex = 0; methodIndex < extensionMethods.Length; methodIndex++)
					{
						if (App.CancelRequested)
						{
							return;
						}
						if (App.Closing)
						{
							return;
						}
						
						// A Count extension is skipped when the type already has a Count property.
						if (extensionMethods[methodIndex].Name == "Count" && type.GetProperty("Count") != null)
						{
							continue;	
						}
						
						ProcessMethod(type, true, extensionMethods, methodIndex, extensionMethods[methodIndex], fullTypeName, typeName, genericParameterCount, SpecialType.None, false, typeArguments, ref staticMethods, ref instanceKeys, ref conflictingKeys, ref functionsByKey, ref parameterless, ref overloadedNames);
					}
					
					if (parameterless != null)
					{
						foreach (string name in parameterless.Keys)
						{
							DictionaryHelper.AddToList<ParameterlessMember>(parameterlessMembers, parameterless[name], name);
						}
					}
					// Both paths leave the key loop, so each source contributes at most the first
					// applicable key per type. staticMethods is never merged because isExtension
					// forces isStatic false, leaving it null.
					if (functionsByKey == null)
					{
						break;
					}

					foreach (string functionKey in functionsByKey.Keys)
					{
						DictionaryHelper.AddToList<ReferencedMember>(functions, functionsByKey[functionKey], functionsByKey[functionKey].Name);
					}
					
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Same flow as ConvertPropertyAccess, with type arguments passed on to the converter and, when
	/// needed, inferred from the code.
	/// </summary>
	public bool ConvertFunctionCall(ref string code, bool allowInstance, string currentType, string name, ref int position)
	{
		List<ReferencedMember> candidates;
		int start;
		int end;
		string qualifiedName;
		string typeArguments;
		bool converted;
		int oldStart;
		if (functions.TryGetValue(name, out candidates))
		{
			foreach (ReferencedMember member in candidates)
			{
				if (MemberMatcher.Matches(code, member.Name, position, Scope.Global, member.IsStatic, member.TypeFullName, member.IsGenericType, "", out qualifiedName, out typeArguments, currentType, out start, out end, member.GenericParameterCount, member.Converter.UsesParentheses, allowInstance, IsSystemAssembly ? MatchMode.SystemAssembly : MatchMode.Default, false))
				{
					if (!ConversionOptions.KeepOriginalCase && name != member.Name)
						TextHelper.ReplaceAt(ref code, position, member.Name.Length, member.Name);
					
					// A generic return type with no explicit type arguments and at least one
					// required parameter has its type arguments inferred from the code between
					// position and end.
					if (member.HasGenericReturn && typeArguments.Length == 0 && member.RequiredParameterCount > 0)
					{
						typeArguments = GenericTypeHelper.InferTypeArguments(code, position, end, member.ReturnGenericPosition);
					}
					
					oldStart = start;
					member.Converter.ConvertAccess(ref code, qualifiedName, ref start, ref end, typeArguments, out converted);
					
					position += start - oldStart;
					
					return true;
				}		
			}
		}
		
		return false;
	}
	
	public void ConvertIndexedProperties(ref string code, bool allowInstance, string currentType)
	{
		IndexedPropertyConverter.Convert(ref code, allowInstance, currentType, indexedProperties, IsSystemAssembly);
	}
	
	/// <summary>
	/// Candidates must match the type name and take as many arguments as written; the first whose
	/// arguments ConvertArguments accepts wins. With MinParameterCount 1 and MaxParameterCount 3,
	/// "a, f(b, c)" splits outside brackets into 2 arguments and passes the count check.
	/// </summary>
	public bool ConvertConstructorCall(ref string code, StringBuilder declarations, List<string> lines, int lineIndex, bool allowInstance, string currentType, string name, string typeName, int position, ref bool declarationsAdded, bool isExpression)
	{
		List<ReferencedMethod> candidates;
		string arguments;
		int argumentCount;
		bool countMatches;
		int namePosition;
		if (constructors.TryGetValue(name, out candidates))
		{
			foreach (ReferencedMethod constructor in candidates)
			{
				if (!TypeMatcher.TypeNamesMatch(typeName, constructor.TypeFullName))
				{
					continue;
				}
				
				arguments = BracketHelper.GetContents(code, position, BracketKind.Round).Trim();
				
				// An empty argument list is skipped, since only constructors with parameters are
				// registered.
				if (arguments.Length == 0)
				{
					continue;
				}
				
				argumentCount = TextHelper.SplitOutsideBrackets(arguments, ',', false).Length;
				
				countMatches = argumentCount <= constructor.MaxParameterCount && argumentCount >= constructor.MinParameterCount;
				
				if (!countMatches)
				{
					continue;
				}
				
				// ConvertArguments is given the start of the type name rather than position, so it
				// can find the argument list after it.
				namePosition = TextSearch.FindNameStart(code, name, position);
				
				if (ConvertArguments(ref code, namePosition, constructor.TypeName, "", constructor, declarations, lines, lineIndex, true, ref declarationsAdded, isExpression))
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	public bool ConvertMethodCall(ref string code, StringBuilder declarations, List<string> lines, int lineIndex, bool allowInstance, string currentType, string name, int position, ref bool declarationsAdded, bool isExpression)
	{
		List<ReferencedMethod> candidates;
		int start;
		int end;
		string qualifiedName;
		string typeArguments;
		if (methods.TryGetValue(name, out candidates))
		{
			foreach (ReferencedMethod method in candidates)
			{
				if (!MemberMatcher.Matches(code, method.Name, position, Scope.Global, method.IsStatic, method.TypeFullName, method.IsGenericType, "", out qualifiedName, out typeArguments, currentType, out start, out end, method.GenericParameterCount, method.IsFunction, allowInstance, IsSystemAssembly ? MatchMode.SystemAssembly : MatchMode.Default, false))
				{
					continue;
				}
				
				// A match without a qualified name is skipped.
				if (qualifiedName.Length == 0)
				{
					continue;
				}
				
				if (ConvertArguments(ref code, position, method.Name, qualifiedName, method, declarations, lines, lineIndex, false, ref declarationsAdded, isExpression))
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Rewrites the argument list that follows memberName: it fills optional arguments, checks
	/// counts and types, applies parameter conversions, turns ref/out arguments into ref/out
	/// expressions and restores named-argument order. It returns false only when no list is found,
	/// a type check fails or memberName can no longer be located; otherwise true, even if nothing
	/// changed.
	/// </summary>
	private bool ConvertArguments(ref string code, int position, string memberName, string qualifiedName, ReferencedMethod method, StringBuilder declarations, List<string> lines, int lineIndex, bool isConstructor, ref bool declarationsAdded, bool isExpression)
	{
		string context;			
		
		int openPosition = ArgumentFinder.FindArgumentList(code, position, memberName, out context);
		
		if (openPosition == -1)
		{
			return false;
		}
				
		// Kept so a failed type check can put the code back as it was and let the caller try the
		// next candidate.
		string originalCode = code;
		string argumentList = BracketHelper.GetContents(code, openPosition, BracketKind.Round).Trim();
		
		// Measured before reordering, because the final replacement overwrites exactly the
		// original argument text.
		int originalLength = argumentList.Length;

		List<int> argumentOrder;
		// Named arguments are rearranged into parameter order so each argument lines up with its
		// parameter; argumentOrder lets the original order be rebuilt at the end.
		bool reordered = CallConverter.ReorderNamedArguments(ref argumentList, method.MaxParameterCount, method.Parameters, out argumentOrder);
		
		string[] arguments = TextHelper.SplitOutsideBrackets(argumentList, ',', false);
		
		for (int index = 0; index < arguments.Length; index++)
		{
			arguments[index] = arguments[index].Trim();
		}
		
		// Counts omitted arguments: "a, , c" has one.
		int emptyCount = 0;
		for (int index = 0; index < arguments.Length; index++)
		{
			if (arguments[index].Length == 0)
			{
				emptyCount += 1;
			}
		}
		
		bool changed = false;
		bool optionalFilled = false;
		// Optional slots are filled when the setting asks for it or when any argument was omitted.
		if (Settings.FillOptionalArguments || emptyCount > 0)
		{
			if (argumentList.Length == 0 && method.MaxParameterCount > 0 || arguments.Length < method.MaxParameterCount || emptyCount > 0)
			{		
				bool resized = false;
				
				for (int index = 0; index < method.Parameters.Count; index++)
				{
					if (method.Parameters[index].IsOptional)
					{
						if (!resized)
						{
							resized = true;
							
							// The array is widened once to MaxParameterCount; empty optional slots
							// then get the parameter's default value. With three parameters whose
							// last two are optional, defaulting to 0 and null, ["x"] becomes ["x",
							// "0", "null"].
							string[] allArguments = new string[method.MaxParameterCount];
							
							if (arguments != null)
							{
								Array.Copy(arguments, allArguments, arguments.Length);
							}
							arguments = allArguments;
						}
						
						if (arguments[index] == null || arguments[index].Length == 0)
						{
							arguments[index] = method.Parameters[index].DefaultValue;
						}
						
						changed = true;
						optionalFilled = true;	
					}
				}
			}
		}
		
		if (argumentList.Length > 0 || optionalFilled)
		{
			bool countMatches;
			// With a param array, only the lower bound on the count applies.
			if (method.HasParamArray)
			{
				countMatches = arguments.Length >= method.MinParameterCount;
			}
			else
			{
				countMatches = method.MaxParameterCount >= arguments.Length && arguments.Length >= method.MinParameterCount;
			}
		
			if (countMatches && method.Parameters != null)
			{
				// When CheckArgumentTypes is set, any non-empty argument that does not fit its
				// parameter rejects the whole candidate, restoring the code; arguments beyond the
				// declared parameters of a param array are not checked.
				if (method.CheckArgumentTypes)
				{
					for (int index = 0; index < arguments.Length; index++)
					{
						if (method.HasParamArray && index >= method.Parameters.Count)
						{
							break;
						}
						
						if (arguments[index].Length > 0)
						{
							if (!TypeMatcher.ArgumentMatches(arguments[index], method.Parameters[index]))
							{
								code = originalCode;
								return false;
							}
						}
					}
				}
				
				for (int index = 0; index < arguments.Length; index++)
				{ 	
					if (method.HasParamArray)
					{
						bool isArrayArgument = false;
						
						string castType, castExpression, castSuffix;
						// A last argument sitting exactly at the param-array slot and parsing as a
						// cast with a non-empty suffix is taken as an array passed whole and left
						// unchanged.
						if (index == method.MinParameterCount && index == arguments.Length - 1 && TypeMatcher.TryParseCast(arguments[index], true, out castType, out castExpression, out castSuffix) && castSuffix.Length > 0)
						{
							isArrayArgument = true;
						}
						
						if (index >= method.MinParameterCount)
						{ 	
							if (isArrayArgument)
							{
								continue;
							}
						
							// Every other argument at or past the param-array slot is converted
							// with the type of the parameter at MinParameterCount.
							TypeConversion paramArrayConversion = new TypeConversion(method.Parameters[method.MinParameterCount].TypeName, method.Parameters[method.MinParameterCount].GenericTypeName, "");
							
							if (!paramArrayConversion.Apply(ref arguments[index], context, false))
							{
								continue;
							}
							
							changed = true;
							continue;			
						}
					}
					
					if (!method.Parameters[index].NeedsConversion)
					{
						continue;
					}
						
					bool useConversionTypes;
					// The conversion chosen may depend on the qualified name and the call's
					// context; useConversionTypes says whether the conversion's types replace the
					// parameter's declared types below.
					TypeConversion conversion = method.Parameters[index].GetConversion(qualifiedName, context, out useConversionTypes);
					
					if (conversion != null)
					{
						// ref and out arguments are not value-converted, since they must stay
						// assignable; they are handled by ConvertByRefArgument.
						if (!method.Parameters[index].IsRef && !method.Parameters[index].IsOut)
						{
							if (conversion.Apply(ref arguments[index], context, false))
							{
								changed = true;
							}
						}
					}
					
					if (method.Parameters[index].IsRef || method.Parameters[index].IsOut)
					{
						string parameterTypeName;
						string genericTypeName;
						string elementTypeName;
						
						if (useConversionTypes)
						{
							parameterTypeName = conversion.TypeName;
							genericTypeName = conversion.GenericTypeName;
							elementTypeName = conversion.ElementTypeName;
						}
						else
						{
							parameterTypeName = method.Parameters[index].TypeName;
							genericTypeName = method.Parameters[index].GenericTypeName;
							elementTypeName = method.Parameters[index].ElementTypeName;
						}
         				
						bool declarationInserted;
						bool assignmentInserted;
						
						ConvertByRefArgument(ref code, method.Parameters[index].Name, parameterTypeName, genericTypeName, elementTypeName, ref arguments[index], method.Parameters[index].IsRef, method.Parameters[index].IsOut, method, declarations, lines, lineIndex, ref changed, context, out declarationInserted, out assignmentInserted, ref declarationsAdded, isExpression, method.Parameters[index].GenericInfo);
						
						// An inserted declaration or assignment shifts the code, so the call is
						// found again by searching from the start for memberName, and the argument
						// list position is refreshed.
						if (declarationInserted || assignmentInserted)
						{
							position = TextHelper.IndexOfWord(code, memberName, 0, false, false);
							
							if (position == -1)
							{
								return false;
							}
	
							string newContext;
							openPosition = ArgumentFinder.FindArgumentList(code, position, memberName, out newContext);			
						}
					}
				}
			}
		}
		
		if (changed)
		{
			// Arguments are rejoined with ", ", which also normalises the original spacing.
			string newArgumentList = "";
			for (int index = 0; index < arguments.Length; index++)
			{
				newArgumentList += arguments[index];
				if (index < arguments.Length - 1)
				{
					newArgumentList += ", ";
				}
			}
			
			// Named arguments are restored: argumentOrder holds -1 for a positional argument and
			// the parameter index for a named one, so with ["a", "b", "c"] and order [-1, 2] the
			// list becomes "a, " followed by the third parameter's name, ": c".
			if (reordered && argumentOrder != null)
			{
				string[] orderedArguments = TextHelper.SplitOutsideBrackets(newArgumentList, ',', false);		
				newArgumentList = "";
				int parameterIndex;
				for (int index = 0; index < argumentOrder.Count; index++)
				{
					parameterIndex = argumentOrder[index];
					
					bool isNamed = parameterIndex != -1;
					
					if (index > 0)
					{
						newArgumentList += ", ";
					}
					if (isNamed)
					{
						newArgumentList += method.Parameters[parameterIndex].Name + ": " + orderedArguments[parameterIndex].Trim();
					}
					else
					{
						newArgumentList += orderedArguments[index].Trim();
					}
				}			
			}
			
			// The new list replaces originalLength characters starting just after the opening
			// parenthesis.
			TextHelper.ReplaceAt(ref code, openPosition + 1, originalLength, newArgumentList);
			
			// If memberName no longer appears exactly at position, its spelling is rewritten
			// there; the String and Decimal constructors are left as written.
			if (TextSearch.IndexOfExactWord(code, memberName, position) != position)
			{
				if (isConstructor)
				{
					if (memberName != "String" && memberName != "Decimal")
					{
						TextHelper.ReplaceAt(ref code, position, memberName.Length, memberName);
					}
				}			
				else
				{
					TextHelper.ReplaceAt(ref code, position, memberName.Length, memberName);
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Rewrites one argument for a ref or out parameter. When the analyzer says the expression
	/// cannot be passed directly, a temporary is declared (initialised from the argument for ref),
	/// passed instead and, if required, assigned back to the original expression afterwards. The
	/// argument then gets its ref or out prefix and changed is set.
	/// </summary>
	private void ConvertByRefArgument(ref string code, string parameterName, string typeName, string genericTypeName, string elementTypeName, ref string argument, bool isRef, bool isOut, ReferencedMethod method, StringBuilder declarations, List<string> lines, int lineIndex, ref bool changed, string context, out bool declarationInserted, out bool assignmentInserted, ref bool declarationsAdded, bool isExpression, GenericPosition genericPosition)
	{
		declarationInserted = false;
		assignmentInserted = false;
		
		string originalArgument = argument;
		
		// An argument already carrying ref or out is left alone, and changed is not set.
		if (TextHelper.IndexOfText(argument, CSharpTokens.Ref + " ", 0, false, true) != -1 || TextHelper.IndexOfText(argument, CSharpTokens.Out + " ", 0, false, true) != -1)
		{
			return;
		}
		
		bool isMethodCall;
		bool needsTemporary;
		bool needsAssignment;
		bool initialize;
		StatementInfo statement;
		ExpressionAnalyzer.Analyze(code, originalArgument, out isMethodCall, out needsTemporary, out needsAssignment, out initialize, out statement, isExpression);
		if (needsTemporary)
		{
			// A method call written with trailing "()" loses it before it is used as the
			// temporary's initial value.
			if (isMethodCall && TextSearch.EndsWith(argument, "()"))
			{
				argument = argument.Substring(0, argument.Length - 2);
			}
			
			string csharpGenericTypeName = GenericTypeHelper.ToCSharpName(genericTypeName);
			
			string arraySuffix = ArgumentFinder.ToArraySuffix(elementTypeName);
			
			string temporaryName;
			string declaration;
			if (isRef)
			{	
				CallConverter.BuildRefTemporary(parameterName, typeName, csharpGenericTypeName, arraySuffix, argument.Trim(), initialize, genericPosition, out declaration, out temporaryName);
			}
			else
			{
				CallConverter.BuildOutTemporary(parameterName, typeName, csharpGenericTypeName, arraySuffix, out declaration, out temporaryName);
			}
			
			// The generated declaration goes through ExpressionConverter before it is inserted.
			declaration = ExpressionConverter.Convert(declaration, true, false, null, true, "");
			
			argument = temporaryName;

			ArgumentFinder.InsertDeclaration(ref code, statement, declarations, declaration, lines, lineIndex, ref declarationsAdded, ref declarationInserted, "");
			
			// When the analyzer asks for it, an assignment from the temporary back to the original
			// expression is inserted, so the callee's result reaches it.
			if (needsAssignment)
			{
				ArgumentFinder.InsertAssignment(ref code, statement, lines, lineIndex, originalArgument + " = " + temporaryName, ref assignmentInserted, true);
			}
		}
		
		if (isRef)
		{
			argument = CSharpTokens.Ref + " " + argument.Trim();
		}
		else
		{
			argument = CSharpTokens.Out + " " + argument.Trim();
		}
			
		changed = true;
	}	
	
	/// <summary>
	/// Entries are appended without a duplicate check, so a type recorded twice gets two entries.
	/// </summary>
	private void AddEnumerableType(string fullTypeName, string typeName, int genericParameterCount)
	{
		if (!enumerableTypes.ContainsKey(typeName))
		{
			enumerableTypes.Add(typeName, new List<EnumerableType>());
		}
		enumerableTypes[typeName].Add(new EnumerableType(fullTypeName, genericParameterCount));
	}
	
	/// <summary>
	/// Looks up the short name and then lets TypeMatcher.FindGeneric pick the entry matching the
	/// full name and arity; an unknown short name gives false. IsQueryableType below works the same
	/// way on the queryable index.
	/// </summary>
	public bool IsEnumerableType(string fullTypeName, string typeName, int genericParameterCount)
	{
		if (!enumerableTypes.ContainsKey(typeName))
		{
			return false;
		}
		EnumerableType match = TypeMatcher.FindGeneric<EnumerableType>(fullTypeName, genericParameterCount, enumerableTypes[typeName]);
		
		return match != null;
	}
	
	/// <summary>
	/// Mirrors AddEnumerableType for queryable types, also without a duplicate check.
	/// </summary>
	private void AddQueryableType(string fullTypeName, string typeName, int genericParameterCount)
	{
		if (!queryableTypes.ContainsKey(typeName))
		{
			queryableTypes.Add(typeName, new List<QueryableType>());
		}
		queryableTypes[typeName].Add(new QueryableType(fullTypeName, genericParameterCount));
	}
	
	public bool IsQueryableType(string fullTypeName, string typeName, int genericParameterCount)
	{
		if (!queryableTypes.ContainsKey(typeName))
		{
			return false;
		}
		QueryableType match = TypeMatcher.FindGeneric<QueryableType>(fullTypeName, genericParameterCount, queryableTypes[typeName]);
		
		return match != null;
	}
}
