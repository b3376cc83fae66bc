/*
 * Builds lookup tables from the public types of one loaded assembly and uses them to recognise and
 * rewrite member uses in source text. _g3869 registers the types themselves. _g3870 then walks the
 * same types again and fills the field, property, method, constructor, enumerable/queryable and
 * delegate tables through ExtractMembers and ExtractMethod. _g3877 adds extension methods
 * afterwards, and it reads typesWithCountProperty, which only _g3870 fills. The remaining public
 * methods are read-side queries over those tables, or rewriting steps that take the code by ref
 * and move the caller's position forward. Each extraction loop returns early when App._g84 is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using System.Text;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Security.Policy;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization.Json;

/// <summary>
/// Per-assembly member index; extraction fills the dictionaries below and the query methods read
/// them without further loading.
/// </summary>
class _g3844 : _g228
{
	 /// <summary>
	 /// Name-keyed tables for fields, properties and returning methods use case-insensitive keys,
	 /// so a lookup by "count" finds entries stored as "Count"; the rewriting methods then restore
	 /// the stored spelling.
	 /// </summary>
	 Dictionary<string, List<_g4479>> fieldsByName = new Dictionary<string, List<_g4479>> (StringComparer.OrdinalIgnoreCase);
	 Dictionary<string, List<_g4479>> propertiesByName = new Dictionary<string, List<_g4479>> (StringComparer.OrdinalIgnoreCase);
	 Dictionary<string, List<_g4479>> returningMethodsByName = new Dictionary<string, List<_g4479>> (StringComparer.OrdinalIgnoreCase);
	 /// <summary>
	 /// Keyed by short type name; one short name can map to several full names or generic arities,
	 /// so each value is a list.
	 /// </summary>
	 Dictionary<string, List<EnumerableType>> enumerableTypes = new Dictionary<string, List<EnumerableType>> ();
	 Dictionary<string, List<QueryableType>> queryableTypes = new Dictionary<string, List<QueryableType>> ();
	 /// <summary>
	 /// Keyed by full type name and holds the first type registered under that name; later
	 /// duplicates are not stored here.
	 /// </summary>
	 Dictionary<string, EnumerableType> enumerableTypesByName = new Dictionary<string, EnumerableType> ();
	 Dictionary<string, QueryableType> queryableTypesByName = new Dictionary<string, QueryableType> ();
	 Dictionary<string, List<_g487>> asEnumerableTypes = new Dictionary<string, List<_g487>>();
	 Dictionary<string, List<_g487>> asQueryableTypes = new Dictionary<string, List<_g487>> ();
	 Dictionary<string, _g487> asEnumerableTypesByName = new Dictionary<string, _g487>();
	 Dictionary<string, _g487> asQueryableTypesByName = new Dictionary<string, _g487>();
	 /// <summary>
	 /// Full names of types that declare a Count property; ExtractExtensionMethods consults it so
	 /// an extension Count method does not shadow the property.
	 /// </summary>
	 HashSet<string> typesWithCountProperty = new HashSet<string>();
	 List<_g2885> propertiesWithParameters = new List<_g2885>();
	 Dictionary<string, List<_g3899>> methodSignaturesByName = new Dictionary<string, List<_g3899>> (StringComparer.OrdinalIgnoreCase);
	 Dictionary<string, List<_g3899>> constructorSignaturesByName = new Dictionary<string, List<_g3899>> (StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Delegate signatures keyed by short name, plus the set of their full names, so both kinds of
	/// lookup stay cheap.
	/// </summary>
	readonly Dictionary<string, List<_g3940>> delegateSignatures = new Dictionary<string, List<_g3940>> ();
	readonly HashSet<string> delegateTypeNames = new HashSet<string> ();
	/// <summary>
	/// Every non-protected field, property and returning method, keyed case-sensitively by stored
	/// name; FindMember reads this table.
	/// </summary>
	readonly Dictionary<string, List<_g4479>> publicMembersByName = new Dictionary<string, List<_g4479>> ();
	/// <summary>
	/// Per-type maps keep the first member of each name, while methodsByType keeps every overload
	/// in a list; all three include protected members.
	/// </summary>
	readonly Dictionary<string, Dictionary<string, _g4479>> fieldsByType = new Dictionary<string, Dictionary<string, _g4479>> ();
	readonly Dictionary<string, Dictionary<string, _g4479>> propertiesByType = new Dictionary<string, Dictionary<string, _g4479>> ();
	readonly Dictionary<string, List<_g4479>> methodsByType = new Dictionary<string, List<_g4479>> ();

	public _g3844 (string assemblyPath)
		: base (assemblyPath)
	{
	}

	public _g3844 (string assemblyPath, bool isFramework, out bool loaded)
		: base (assemblyPath, isFramework, out loaded)
	{
	}

	/// <summary>
	/// Rewrites a property access at position and returns true on the first candidate that matches.
	/// Only candidates with _g4491 set are tried. After the member's own rewrite, position moves by
	/// the distance replaceStart shifted: if replaceStart goes from 10 to 14, position grows by 4.
	/// </summary>
	public bool _g3867(ref string code, bool option, string qualifier, string memberName, ref int position)
	{
		List<_g4479> methods;
		if (propertiesByName.TryGetValue(memberName, out methods)) {
			foreach (_g4479 method in methods) {
				if (method.Copyright_LorriVik_g4491) {
					string functionName;
					int replaceStart;
					int replaceLength;
					if (Copyright_LorriVik_g1961._g1967(code, method._g4485, position, _g337.Global, method.Copyright_LorriVik_g4486, method._g632, method._g4488, null, out functionName, out var memberArguments, qualifier, out replaceStart, out replaceLength, method._g640, method._g4494.Copyright_LorriVik_g4691, option, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic, null, false, false)) {
						// The name lookup ignores case, so memberName can differ from the stored
						// spelling; unless the option flag is set, the stored spelling is written
						// back into the code first.
						if (!Options.Copyright_LorriVik_g3986._g4029 && memberName != method._g4485) {
							code = _g3035.Copyright_LorriVik_g3076(code, position, method._g4485.Length, method._g4485);
						}
						// This extra adjustment runs before the member's rewrite, which may update
						// replaceLength.
						_g3404._g3497(ref code, method._g4485, position, ref replaceLength);
						int originalReplaceStart = replaceStart;
						method._g4494.Copyright_LorriVik_g4701(ref code, functionName, ref replaceStart, ref replaceLength, "", out bool wasFunctionProcedure);
						position += (replaceStart - originalReplaceStart);
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same flow as _g3867 but over fieldsByName: no _g4491 filter and no extra adjustment step
	/// before the member's rewrite.
	/// </summary>
	public  bool _g3868(ref string code, bool option, string qualifier, string memberName, ref int position)
	{
		List<_g4479> properties;
		if (fieldsByName.TryGetValue(memberName, out properties)) {
			foreach (_g4479 property in properties) {
				if (Copyright_LorriVik_g1961._g1969(code, property._g4485, position, _g337.Global, property.Copyright_LorriVik_g4486, property._g632, property._g4488, null, out string propertyName, qualifier, out int replaceStart, out int replaceLength, option, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic, property._g4494.Copyright_LorriVik_g4691)) {
					if (!Options.Copyright_LorriVik_g3986._g4029 && memberName != property._g4485) {
						code = _g3035.Copyright_LorriVik_g3076(code, position, property._g4485.Length, property._g4485);
					}
					int originalReplaceStart = replaceStart;
					property._g4494.Copyright_LorriVik_g4701(ref code, propertyName, ref replaceStart, ref replaceLength, "", out bool wasFunctionProcedure);
					position += (replaceStart - originalReplaceStart);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// First pass over the assembly. It registers each public type's name, generic arity, base type
	/// and nested-type names, and records delegates. A failure in one type is caught and reported,
	/// and the loop moves on to the next type.
	/// </summary>
	public void _g3869()
	{
		try {
			if (_g204 == null) {
				return;
			}
			// App._g84 is checked on every type so a cancel stops the pass; returning here also
			// skips setting _g199 below.
			foreach (TypeDefinition type in DotNetReflection._g450(_g204)) {
				if (App._g84) {
					return;
				}
				if (type.IsNotPublic) {
					continue;
				}
				try {
					// When _g200 is false, names that _g189._g227 rejects are left out entirely.
					if (!_g200 && _g189._g227(type.Name)) {
						continue;
					}
					DotNetReflection.Copyright_LorriVik_g436(type, out string Namespace, out string typeName);
					if (typeName.Length == 0) {
						continue;
					}

					int typeParamCount;
					// A generic instance counts as arity 0; only an open generic definition
					// contributes its parameter count.
					if (type.IsGenericInstance) {
						typeParamCount = 0;
					} else if (type.HasGenericParameters) {
						typeParamCount = type.GenericParameters.Count;
					} else {
						typeParamCount = 0;
					}

					_g213(type, typeName, Namespace, typeParamCount, type.BaseType, type.IsEnum ? null : DotNetReflection._g447(type));

					RegisterType(type, Namespace, typeName, typeParamCount);

					string namespaceToAdd;
					string typeNameToAdd;
					// For a nested type, the declaring type's namespace is cut off the front:
					// namespace "A.B" and typeName "A.B.Outer.Inner" give "Outer.Inner". If
					// typeName is shorter than that prefix, Substring throws and the per-type
					// catch below reports it.
					TypeDefinition declaringType = DotNetReflection._g449(type);
					if (declaringType != null) {
						if (declaringType.Namespace != null && declaringType.Namespace.Length > 0) {
							namespaceToAdd = declaringType.Namespace;
							typeNameToAdd = typeName.Substring(namespaceToAdd.Length + 1);
						} else {
							namespaceToAdd = "";
							typeNameToAdd = typeName;
						}
					} else {
						namespaceToAdd = "";
						typeNameToAdd = typeName;
					}
					Copyright_LorriVik_g3716.Copyright_LorriVik_g3731(namespaceToAdd, typeNameToAdd, Copyright_LorriVik_g201);

				} catch (Exception ex) {
					string msg = "Could not extract types for " + Copyright_LorriVik_g201 + " / Type Failed: " + type.FullName + " / Exception: " + ex.Message;
					// Reports go out only when _g200 is false and the option _g902 is off;
					// otherwise failures are silent.
					if (!_g200 && !Options._g898._g902) {
						_g2669._g2694(msg);
					}
				}
			}
		} catch (Exception ex) {
			string msg = "Could not extract types for " + Copyright_LorriVik_g201 + ".  Exception: " + ex.Message;
			if (!_g200 && !Options._g898._g902) {
				_g2669._g2694(msg);
			}
		}
		// _g199 is set after a completed pass, even if single types failed, but only when _g200 is
		// true.
		if (_g200) {
			_g199 = true;
		}
	}

	/// <summary>
	/// Second pass: for each public type that already has an entry from _g215, extracts its members
	/// into the tables. Interfaces also pull in members of their base interfaces under their own
	/// name.
	/// </summary>
	public void _g3870()
	{
		try {
			if (_g204 == null) {
				return;
			}
			foreach (TypeDefinition type in DotNetReflection._g450(_g204)) {
				if (App._g84) {
					return;
				}
				if (type.IsNotPublic) {
					continue;
				}
				try {
					if (!_g200 && _g189._g227(type.Name)) {
						continue;
					}
					DotNetReflection.Copyright_LorriVik_g436(type, out string Namespace, out string typeName);
					if (typeName.Length == 0) {
						continue;
					}
					Mono.Collections.Generic.Collection<GenericParameter> genericParams;
					int typeParamCount;
					if (type.IsGenericInstance) {
						genericParams = null;
						typeParamCount = 0;
					} else if (type.HasGenericParameters) {
						genericParams = type.GenericParameters;
						typeParamCount = genericParams.Count;
					} else {
						genericParams = null;
						typeParamCount = 0;
					}
					// Types for which _g215 yields no entry are skipped, so members are gathered
					// only for types the first pass left registered.
					_g273 typeEntry = _g215(typeName, typeParamCount);
					if (typeEntry == null) {
						continue;
					}

					// When _g202 holds and _g428 yields a separate name for the type, the type is
					// registered and extracted a second time under that name, before the normal
					// extraction.
					if (_g202 && DotNetReflection._g428(type, Namespace, typeName, out string separateNamespace, out string separateTypeName)) {
						if (type.HasGenericParameters) {
							_g213(type, separateTypeName, separateNamespace, type.GenericParameters.Count, null, null);
						} else {
							_g213(type, separateTypeName, separateNamespace, 0, null, null);
						}
						ExtractMembers(type, typeEntry, separateNamespace, separateTypeName, genericParams, typeParamCount, false);
					}
					ExtractMembers(type, typeEntry, Namespace, typeName, genericParams, typeParamCount, false);
					if (type.IsInterface) {
						// Inherited interface members are added with inherited=true, which keeps
						// them out of the publicInterface registrations. Base interfaces that fail
						// to resolve are ignored.
						foreach (var baseInterface in DotNetReflection.Copyright_LorriVik_g446(type)) {
							try {
								TypeDefinition baseType = baseInterface.InterfaceType.Resolve();
								if (baseType != null) {
									ExtractMembers(baseType, typeEntry, Namespace, typeName, genericParams, typeParamCount, true);
								}
							} catch {
							}
						}
					}
				} catch (Exception ex) {
					string msg = "Could not extract members for " + Copyright_LorriVik_g201 + " / Type Failed: " + type.FullName + " / Exception: " + ex.Message;
					if (!_g200 && !Options._g898._g902) {
						_g2669._g2694(msg);
					}
				}
			}
		} catch (Exception ex) {
			string msg = "Could not extract members for " + Copyright_LorriVik_g201 + ".  Exception: " + ex.Message;
			if (!_g200 && !Options._g898._g902) {
				_g2669._g2694(msg);
			}
		}
	}

	/// <summary>
	/// Records one type by kind. Enums and non-primitive structs go to their own registries, and
	/// classes and interfaces go through _g219 together with their nested names and events.
	/// Separately, any type that _g427 accepts has its Invoke method turned into a delegate
	/// signature.
	/// </summary>
	void RegisterType(TypeDefinition definition, string shortTypeName, string typeName, int typeParamCount)
	{
		if (definition.IsEnum) {
			_g224(typeName, shortTypeName);
		} else if (definition.IsValueType) {
			if (!definition.IsPrimitive) {
				_g222(typeName, shortTypeName);
				_g219(definition, shortTypeName, typeName);
			}
		} else if (definition.IsInterface || definition.IsClass) {
			// With _g200 set, System.String is kept out of the class registration, and so are its
			// nested names and events.
			if (!_g200 || !(typeName == "System.String")) {
				_g219(definition, shortTypeName, typeName);
				if (definition.IsClass) {
					_g909._g917(this, definition);
					Mono.Collections.Generic.Collection<TypeDefinition> nestedTypes = definition.NestedTypes;
					if (nestedTypes != null) {
						_g273 type;
						// The generic and open-generic branches both use typeParamCount; only a
						// non-generic class looks itself up with arity 0.
						if (definition.IsGenericInstance) {
							type = _g215(typeName, typeParamCount);
						} else if (definition.HasGenericParameters) {
							type = _g215(typeName, typeParamCount);
						} else {
							type = _g215(typeName, 0);
						}
						foreach (TypeDefinition nestedType in nestedTypes) {
							type._g283(nestedType.Name);
						}
					}
				}
				List<EventDefinition> events = DotNetReflection._g445(definition);
				if (events != null && events.Count > 0) {
					foreach (EventDefinition Event in events) {
						DotNetReflection._g430(Event.EventType, out string typeArgumentString, out string returnType, out string returnTypeEndArrow);
						_g212(shortTypeName, new Copyright_LorriVik_g481(Event.Name, typeName, typeArgumentString, returnType));
					}
				}
			}
		}
		if (DotNetReflection._g427(definition, shortTypeName)) {
			MethodDefinition invokeMethod = null;
			foreach (MethodDefinition method in definition.Methods) {
				if (method.Name == "Invoke") {
					invokeMethod = method;
					break;
				}
			}
			if (invokeMethod != null) {
				List<_g4213> parameterInfos = new List<_g4213>();
				var parameters = invokeMethod.Parameters;
				int paramCount = parameters != null ? parameters.Count : 0;
				// optionalStart counts the non-optional parameters. For Invoke(int a, int b = 0)
				// that gives optionalStart 1 and paramCount 2; it equals the index of the first
				// optional parameter when optionals come last.
				int optionalStart = 0;
				if (parameters != null) {
					foreach (ParameterDefinition parameter in parameters) {
						if (!parameter.IsOptional) {
							++optionalStart;
						}

						DotNetReflection._g430(parameter.ParameterType, out string paramDataType, out string actualTypeName, out string endArrow);
						int arrayDepth = DotNetReflection._g435(parameter.ParameterType, invokeMethod);
						parameterInfos.Add(new _g4213(parameter.Name, false, false, "", _g4780._g4792(paramDataType), endArrow, actualTypeName, new _g553(-1, arrayDepth), false));
					}
				}

				// A return value is decided by the return type's simple name not being "Void".
				bool hasReturnValue = invokeMethod.ReturnType.Name != "Void";
				AddDelegateSignature(shortTypeName, new _g3940(typeName, typeParamCount, parameterInfos, hasReturnValue, paramCount, optionalStart));

			}
		}
	}

	/// <summary>
	/// Extracts the members of one type into the tables: enumerable/queryable registration, then
	/// properties, methods, constructors and fields. Members declared as protected are kept in the
	/// per-type maps but left out of the name-keyed public tables. Enums skip the property, method
	/// and constructor steps, and interfaces skip constructors and fields.
	/// </summary>
	void ExtractMembers (TypeDefinition definition, _g273 typeEntry, string shortTypeName, string typeName, Mono.Collections.Generic.Collection<GenericParameter> typeGenericParameters, int typeParamCount, bool inherited)
	{
		if (definition.HasGenericParameters) {
			// With _g200 set, IEnumerable`1 and IQueryable`1 are not registered as enumerable or
			// queryable types of themselves.
			if (!_g200 || !(definition.FullName == "System.Collections.Generic.IEnumerable`1")) {
				if (DotNetReflection._g438(definition)) {
					AddEnumerableType (typeName, shortTypeName, typeParamCount);
				}
			}
			if (!_g200 || !(definition.FullName == "System.Linq.IQueryable`1")) {
				if (DotNetReflection._g439(definition)) {
					AddQueryableType(typeName, shortTypeName, typeParamCount);
				}
			}
		}
		bool publicInterface;
		// Members inherited from a base interface never count as part of a public interface, so
		// _g238 is not consulted for them.
		if (inherited) {
			publicInterface = false;
		} else {
			_g238 (definition, shortTypeName, _g200, out publicInterface);
		}
		// These collections stay null until ExtractMethod first needs them; they are shared by ref
		// across all methods of this type so overloads can see one another.
		Dictionary<string, Copyright_LorriVik_g2891> zeroParamFunctions = null;
		HashSet<string> methodsWithParameters = null;
		List<_g4479> moreResumableMethods = null;
		Dictionary<string, _g2210> staticMethods = null;
		HashSet<string> instanceMethods = null;

		if (!definition.IsEnum) {
			// process Properties
			var baseExcludeProperties = DotNetReflection._g448(definition);

			foreach (PropertyDefinition property in DotNetReflection._g442(definition)) {
				// Indexers named in the base exclusion set are skipped; a same-named property
				// without parameters is still taken.
				if (baseExcludeProperties.Contains(property.Name) && property.HasParameters) {
					continue;
				}

				if (!_g200 && _g189._g227(property.Name)) {
					continue;
				}

				// A property is kept only if its accessor, as chosen by _g433, exists and is
				// public, protected or protected-or-internal.
				MethodDefinition methodForPublicAndStaticAndFamily = DotNetReflection._g433(property, out bool getMethodExists, out bool setMethodExists);
				if (methodForPublicAndStaticAndFamily == null) {
					continue;
				}

				if (!methodForPublicAndStaticAndFamily.IsPublic && !methodForPublicAndStaticAndFamily.IsFamily && !methodForPublicAndStaticAndFamily.IsFamilyOrAssembly) {
					continue;
				}

				string propertyName;
				// Names that _g1954 or _g1955 accept get an "@" prefix, so for example "class" is
				// stored as "@class"; every table then uses the prefixed name.
				if (_g1924._g1954(property.Name) || _g1924._g1955(property.Name)) {
					propertyName = "@" + property.Name;
				} else {
					propertyName = property.Name;
				}

				if (propertyName == "Count") {
					AddTypeWithCountProperty(typeName);
				}

				bool propertyIsStatic = methodForPublicAndStaticAndFamily.IsStatic;
				bool methodIsFamily = methodForPublicAndStaticAndFamily.IsFamily;
				DotNetReflection._g430(property.PropertyType, out string dataTypeString, out string actualTypeName, out string endArrow);

				var returnTypeArrayData = new _g553(DotNetReflection._g434(property.PropertyType, definition), -1);

				_g4479 memberResult = new _g4479(Copyright_LorriVik_g336.Properties, propertyName, dataTypeString, methodIsFamily, propertyIsStatic, typeName, typeParamCount, getMethodExists, setMethodExists, actualTypeName, endArrow, null, 0,
					returnTypeArrayData, false, _g200, methodForPublicAndStaticAndFamily.IsAbstract);
				// AddProperty ignores abstract properties, so these stay out of propertiesByType
				// but can still reach the public tables below.
				AddProperty(shortTypeName, memberResult, methodForPublicAndStaticAndFamily.IsAbstract);
				if (!methodIsFamily) {
					if (publicInterface) {
						Copyright_LorriVik_g236(propertyName, shortTypeName, 0, 0, definition.Namespace, false, true, endArrow.Length > 0);
					}
					AddPublicMember(memberResult);

					// Static properties are also placed on the type entry so that access through
					// the type name can be resolved.
					if (propertyIsStatic) {
						typeEntry._g285(propertyName, endArrow, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic);
					}
					List<_g4479> properties;
					if (propertiesByName.TryGetValue(propertyName, out properties)) {
						properties.Add(memberResult);
					} else {
						propertiesByName.Add(propertyName, new List<_g4479>() { memberResult });
					}

					// When _g200 is false, properties with parameters that have a getter or a
					// setter are kept for later rewriting. Only the first parameter's optional
					// flag is recorded, and errors here are swallowed.
					if (!_g200) {
						try {
							Mono.Collections.Generic.Collection<ParameterDefinition> parameters = property.Parameters;
							if (parameters.Count > 0 && !baseExcludeProperties.Contains(property.Name)) {
								string getMethodName = "";
								if (getMethodExists) {
									MethodReference getMethod = property.GetMethod;
									if (getMethod != null) {
										getMethodName = getMethod.Name;
									}
								}
								string setMethodName = "";
								if (setMethodExists) {
									MethodReference setMethod = property.SetMethod;
									if (setMethod != null) {
										setMethodName = setMethod.Name;
									}
								}
								if (getMethodName.Length > 0 || setMethodName.Length > 0) {
									_g2885 propertyWithParams = new _g2885(propertyName, getMethodName, setMethodName, shortTypeName, typeName, property.PropertyType.IsArray, parameters[0].IsOptional, propertyIsStatic);
									propertiesWithParameters.Add(propertyWithParams);
								}
							}
						} catch (Exception) {
						}
					}
				}
			}
		}

		// process methods
		if (!definition.IsEnum) {
			var methods = DotNetReflection._g443(definition);
			List<_g3899> methodSignatures = new List<_g3899>();
			List<_g4479> extensionMemberSignatures = new List<_g4479>();
			// Every method goes through ExtractMethod, which applies its own filters; signatures
			// gathered for this type are then handed to _g3819 as a batch.
			for (int pass = 0; pass < methods.Count; pass++) {
				ExtractMethod(definition, false, methods[pass], typeName, shortTypeName, typeParamCount, publicInterface, typeGenericParameters, ref staticMethods, ref instanceMethods, ref moreResumableMethods, ref zeroParamFunctions, ref methodsWithParameters, methodSignatures, extensionMemberSignatures);
			}
			_g3817._g3818._g3819(methodSignatures);
			_g3817._g3818._g3819(extensionMemberSignatures);

			// Merges this type's zero-parameter functions into the shared _g235 table; one name
			// can collect entries from many types.
			if (zeroParamFunctions != null) {
				foreach (string name in zeroParamFunctions.Keys) {
					List<Copyright_LorriVik_g2891> existing;
					if (_g235.TryGetValue(name, out existing)) {
						existing.Add(zeroParamFunctions[name]);
					} else {
						_g235.Add(name, new List<Copyright_LorriVik_g2891> { zeroParamFunctions[name] });
					}
				}
			}
			// What remains in staticMethods after ExtractMethod is the name-and-count pairs that
			// have no instance overload; only those reach the type entry.
			if (staticMethods != null) {
				foreach (string key in staticMethods.Keys) {
					typeEntry._g284(staticMethods[key]);
				}
			}

			if (moreResumableMethods != null) {
				foreach (_g4479 method in moreResumableMethods) {
					List<_g4479> existing;
					if (returningMethodsByName.TryGetValue(method._g4485, out existing)) {
						existing.Add(method);
					} else {
						returningMethodsByName.Add(method._g4485, new List<_g4479> { method });
					}
				}
			}
		}

		// process constructors
		if (!definition.IsInterface && !definition.IsEnum) {
			var methods = DotNetReflection._g443(definition);
			List<_g3899> constructorSignatures = new List<_g3899>();
			// Only public or protected constructors with at least one parameter are recorded;
			// parameterless ones are skipped. A constructor that throws during conversion is
			// dropped silently.
			for (int pass = 0; pass < methods.Count; ++pass) {
				try {
					if (!methods[pass].IsConstructor) {
						continue;
					}
					if (!methods[pass].IsPublic && !methods[pass].IsFamily && !methods[pass].IsFamilyOrAssembly) {
						continue;
					}
					Mono.Collections.Generic.Collection<ParameterDefinition> parameters = methods[pass].Parameters;
					if (parameters.Count == 0) {
						continue;
					}

					List<_g4213> parameterInfos = _g2929._g2933(parameters, typeGenericParameters, null, out int optionalStart, out bool lastParamIsExtended);
					// Constructors are named and keyed by the short type name, so _g3840 finds
					// them from a "new TypeName(" use.
					_g3899 constructorResult = new _g3899(shortTypeName, shortTypeName, typeName, definition.HasGenericParameters ? definition.GenericParameters.Count : 0, false, methods[pass].IsStatic, false, parameters.Count, optionalStart, parameterInfos, lastParamIsExtended);

					constructorSignatures.Add(constructorResult);

					List<_g3899> constructors;
					if (constructorSignaturesByName.TryGetValue(shortTypeName, out constructors)) {
						constructors.Add(constructorResult);
					} else {
						var newConstructors = new List<_g3899>() { constructorResult };
						constructorSignaturesByName.Add(shortTypeName, newConstructors);
					}
				} catch {
				}
			}
			_g3817._g3818._g3819(constructorSignatures);
		}

		// process fields
		if (!definition.IsInterface) {
			var fields = DotNetReflection._g444(definition);

			foreach (FieldDefinition field in fields) {
				// Special-name fields are skipped, and so are fields that are neither public nor
				// protected.
				if (field.IsSpecialName) {
					continue;
				}

				if (!field.IsPublic && !field.IsFamily && !field.IsFamilyOrAssembly) {
					continue;
				}

				if (!_g200 && _g189._g227(field.Name)) {
					continue;
				}

				string fieldName;
				if (_g1924._g1954(field.Name) || _g1924._g1955(field.Name)) {
					fieldName = "@" + field.Name;
				} else {
					fieldName = field.Name;
				}

				bool fieldIsStatic = field.IsStatic;
				DotNetReflection._g430(field.FieldType, out string dataTypeString, out string actualTypeName, out string endArrow);

				// Static fields are placed on the type entry much like static properties.
				if (fieldIsStatic) {
					typeEntry.Copyright_LorriVik_g286(fieldName, endArrow, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic);
				}

				bool fieldIsFamily = field.IsFamily;
				var typeArrayData = new _g553(DotNetReflection._g434(field.FieldType, definition), -1);

				// Enum members get a further "@" escape when _g1944 accepts the name, on top of
				// the earlier escape.
				if (definition.IsEnum && _g1924._g1944(fieldName)) {
					fieldName = "@" + fieldName;
				}

				_g4479 memberResult = new _g4479(Copyright_LorriVik_g336.Fields, fieldName, dataTypeString, fieldIsFamily, fieldIsStatic, typeName, typeParamCount, false, false, actualTypeName, endArrow, null, 0,
					typeArrayData, false, _g200, false);
				AddField(shortTypeName, memberResult);
				if (!fieldIsFamily) {
					if (publicInterface) {
						_g237(fieldName, shortTypeName, definition.Namespace, endArrow.Length > 0);
					}
					AddPublicMember(memberResult);
					// With _g200 set, the fields of System.String are kept in the per-type and
					// public tables but not in fieldsByName, so _g3868 never rewrites them.
					if (!_g200 || !(typeName == "System.String")) {
						List<_g4479> fields2;
						if (fieldsByName.TryGetValue(fieldName, out fields2)) {
							fields2.Add(memberResult);
						} else {
							fieldsByName.Add(fieldName, new List<_g4479>() { memberResult });
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns one method into table entries. It is shared by ordinary methods (isExtension false)
	/// and by extension methods, which are recorded as instance methods of the extended type with
	/// their first parameter removed. The ref collections belong to the caller's current type or
	/// batch and are created lazily here.
	/// </summary>
	void ExtractMethod(TypeDefinition definition, bool isExtension, MethodDefinition method, string typeName, string shortTypeName, int typeParamCount, bool publicInterface, Mono.Collections.Generic.Collection<GenericParameter> typeGenericParameters, ref Dictionary<string, _g2210> staticMethods, ref HashSet<string> instanceMethods, ref List<_g4479> returningMethods, ref Dictionary<string, Copyright_LorriVik_g2891> zeroParamFunctions, ref HashSet<string> methodsWithParameters, List<_g3899> methodSignatures, List<_g4479> extensionMemberSignatures)
	{
		if (!method.IsPublic && !method.IsFamily && !method.IsFamilyOrAssembly) {
			return;
		}
		if (method.IsConstructor) {
			return;
		}
		// Special names cover accessors and operator methods, which are handled elsewhere or not
		// at all.
		if (method.IsSpecialName) {
			// don't include properties and other stuff like op_Equality
			return;
		}
		if (Copyright_LorriVik_g866._g877(method.Name)) {
			// With _g200 set, Convert.ToString is the one name let through the _g877 filter.
			if (!(_g200 && typeName == "System.Convert" && method.Name == "ToString")) {
				return;
			}
		}
		if (!_g200 && _g189._g227(method.Name)) {
			return;
		}

		string methodName;
		if (_g1924._g1954(method.Name) || _g1924._g1955(method.Name)) {
			methodName = "@" + method.Name;
		} else {
			methodName = method.Name;
		}

		// With _g200 set, names in System.Math that _g2582 accepts are dropped.
		if (_g200 && typeName == "System.Math" && Copyright_LorriVik_g2541._g2582(methodName)) {
			return;
		}

		bool methodIsFamily = method.IsFamily;
		bool hasReturnValue = method.ReturnType.Name != "Void";
		string dataTypeString;
		string actualTypeName;
		string endArrow;
		if (hasReturnValue) {
			DotNetReflection._g430(method.ReturnType, out dataTypeString, out actualTypeName, out endArrow);
		} else {
			dataTypeString = "";
			actualTypeName = "";
			endArrow = "";
		}

		var parameters = method.Parameters;
		Mono.Collections.Generic.Collection<GenericParameter> genericParams;
		if (isExtension) {
			// For an extension returning a bare TSource, the return texts are renamed to T and the
			// method's generic parameters are not passed on.
			if (dataTypeString == "TSource") {
				genericParams = null;

				dataTypeString = _g3035._g3078(dataTypeString, "TSource", "T", true, true);
				actualTypeName = _g3035._g3078(actualTypeName, "TSource", "T", true, true);
				endArrow = _g3035._g3078(endArrow, "TSource", "T", true, true);
			} else {
				genericParams = method.GenericParameters;
			}
		} else {
			genericParams = method.GenericParameters;
		}

		if (isExtension) {
			if (methodName == "AsQueryable") {
				// The checked sets are static, so each full name plus arity (for example "Foo" and
				// 1 give "Foo1") is tested once across all instances; only types not already known
				// through _g162 get an As* registration.
				if (!asQueryableCheckedTypes.Contains(typeName + typeParamCount.ToString())) {
					asQueryableCheckedTypes.Add(typeName + typeParamCount.ToString());
					if (!_g162(typeName, shortTypeName, typeParamCount)) {
						AddAsQueryableType(shortTypeName, typeName, typeParamCount);
					}
				}
			} else if (methodName == "AsEnumerable") {
				if (!asEnumerableCheckedTypes.Contains(typeName + typeParamCount.ToString())) {
					asEnumerableCheckedTypes.Add(typeName + typeParamCount.ToString());
					if (!_g162(typeName, shortTypeName, typeParamCount)) {
						AddAsEnumerableType(shortTypeName, typeName, typeParamCount);
					}
				}
			}
		}

		_g553 returnTypeArrayData;
		if (hasReturnValue) {
			returnTypeArrayData = _g3817._g3818.Copyright_LorriVik_g176(typeGenericParameters, genericParams, dataTypeString, actualTypeName, endArrow);
		} else {
			returnTypeArrayData = null;
		}

		List<_g4213> parameterInfos;
		int optionalStart;
		bool lastParamIsExtended;
		parameterInfos = _g2929._g2933(parameters, typeGenericParameters, genericParams, out optionalStart, out lastParamIsExtended);

		int paramCount = parameterInfos == null ? 0 : parameterInfos.Count;

		bool methodIsStatic;
		if (isExtension) {
			methodIsStatic = false;

			// An extension's first parameter is the receiver. Where(source, predicate) becomes a
			// one-parameter instance method, and optionalStart drops by one to match.
			--paramCount;
			--optionalStart;
			parameterInfos.RemoveAt(0);
		} else {
			methodIsStatic = method.IsStatic;
		}

		_g4479 memberResult = new _g4479(Copyright_LorriVik_g336.Methods, methodName, dataTypeString, methodIsFamily, methodIsStatic, typeName, typeParamCount, false, false,
			actualTypeName, endArrow, parameterInfos, optionalStart,
			returnTypeArrayData, hasReturnValue, _g200, method.IsAbstract);

		// Overloads are keyed by name and count, for example "Parse1". A static entry is added
		// only when no instance method has that key, and an instance method later removes it, so
		// in either order only keys without an instance overload survive.
		string methodDeclaration = methodName + paramCount.ToString();
		if (methodIsStatic) {
			if (staticMethods == null) {
				staticMethods = new Dictionary<string, _g2210>();
			}
			if (!staticMethods.ContainsKey(methodDeclaration) && (instanceMethods == null || !instanceMethods.Contains(methodDeclaration))) {
				staticMethods.Add(methodDeclaration, new _g2210(methodName, false, false, hasReturnValue, paramCount, optionalStart,
					false, endArrow.Length > 0, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic));
			}
		} else {
			if (instanceMethods == null) {
				instanceMethods = new HashSet<string>();
			}
			if (!instanceMethods.Contains(methodDeclaration)) {
				instanceMethods.Add(methodDeclaration);
			}
			if (staticMethods != null && staticMethods.ContainsKey(methodDeclaration)) {
				staticMethods.Remove(methodDeclaration);
			}
		}

		// AddMethod runs before the protected check, so protected methods do reach methodsByType;
		// AddMethod itself skips abstract ones.
		AddMethod(shortTypeName, memberResult, method.IsAbstract);

		if (methodIsFamily) {
			return;
		}

		if (publicInterface) {
			Copyright_LorriVik_g236(methodName, shortTypeName, paramCount, optionalStart, definition.Namespace, hasReturnValue, false, endArrow.Length > 0);
		}

		bool returnsArray;
		if (hasReturnValue) {
			returnsArray = method.ReturnType.IsArray;
			AddPublicMember(memberResult);
			// A returning method joins returningMethods unless it has no parameters and _g876
			// accepts its name; when it has parameters it is also added to the batch passed to
			// _g3819.
			if (paramCount != 0 || !Copyright_LorriVik_g866.Copyright_LorriVik_g876(methodName)) {
				if (returningMethods == null) {
					returningMethods = new List<_g4479>();
				}
				returningMethods.Add(memberResult);
				if (paramCount > 0) {
					extensionMemberSignatures.Add(memberResult);
				}
			}
		} else {
			returnsArray = false;
		}

		// Methods with no parameters, or whose first parameter has _g592 set, are recorded as
		// zero-parameter functions. Returning methods accepted by _g3638 and void methods accepted
		// by _g3637 are excluded.
		if (paramCount == 0) {
			if ((!hasReturnValue || !Copyright_LorriVik_g3616._g3638(methodName)) &&
			    (hasReturnValue || !Copyright_LorriVik_g3616._g3637(methodName))) {
				if (zeroParamFunctions == null) {
					zeroParamFunctions = new Dictionary<string, Copyright_LorriVik_g2891>();
				}
				if (!zeroParamFunctions.ContainsKey(methodName)) {
					Copyright_LorriVik_g2891 function = new Copyright_LorriVik_g2891(methodName, hasReturnValue, typeName,
						definition.HasGenericParameters ? definition.GenericParameters.Count : 0, methodIsStatic, returnsArray);
					zeroParamFunctions.Add(methodName, function);
					// If a same-named method with parameters was seen earlier, the new function is
					// marked with _g2895 at once; the branch below marks it when that method comes
					// later instead.
					if (methodsWithParameters != null && methodsWithParameters.Contains(methodName)) {
						function._g2895();
					}
				}
			}
		} else if (parameterInfos[0]._g592) {
			if ((!hasReturnValue || !Copyright_LorriVik_g3616._g3638(methodName)) &&
			    (hasReturnValue || !Copyright_LorriVik_g3616._g3637(methodName))) {
				if (zeroParamFunctions == null) {
					zeroParamFunctions = new Dictionary<string, Copyright_LorriVik_g2891>();
				}
				if (!zeroParamFunctions.ContainsKey(methodName)) {
					Copyright_LorriVik_g2891 function = new Copyright_LorriVik_g2891(methodName, hasReturnValue, typeName,
						definition.HasGenericParameters ? definition.GenericParameters.Count : 0, methodIsStatic, returnsArray);
					zeroParamFunctions.Add(methodName, function);
					if (methodsWithParameters != null && methodsWithParameters.Contains(methodName)) {
						function._g2895();
					}
				}
			}
		} else {
			if (methodsWithParameters == null) {
				methodsWithParameters = new HashSet<string>();
			}
			methodsWithParameters.Add(methodName);
			if (zeroParamFunctions != null && zeroParamFunctions.TryGetValue(methodName, out Copyright_LorriVik_g2891 existingFunction)) {
				existingFunction._g2895();
			}
		}
		if (paramCount > 0) {
			try {
				// With _g200 set, Convert methods starting with "To" get no parameter signature;
				// everything else with parameters is recorded, and errors are dropped.
				if (_g200 && typeName == "System.Convert" && _g659._g663(methodName, "To")) {
					return;
				}
				_g3899 methodSignature = new _g3899(methodName, shortTypeName, typeName, definition.HasGenericParameters ? definition.GenericParameters.Count : 0, hasReturnValue, methodIsStatic,
					returnsArray, paramCount, optionalStart, parameterInfos, lastParamIsExtended);
				methodSignatures.Add(methodSignature);
				List<_g3899> signatures;
				if (methodSignaturesByName.TryGetValue(methodName, out signatures)) {
					signatures.Add(methodSignature);
				} else {
					methodSignaturesByName.Add(methodName, new List<_g3899>() { methodSignature });
				}
			} catch {
			}
		}
	}

	void AddTypeWithCountProperty (string typeName)
	{
		typesWithCountProperty.Add (typeName);
	}

	/// <summary>
	/// Third pass: for each type that _g909._g918 returns extension methods for, records them
	/// against the extended type. It depends on typesWithCountProperty, which _g3870 fills.
	/// </summary>
	public void _g3877 ()
	{
		if (_g204 == null) {
			return;
		}
		if (App._g84) {
			return;
		}

		foreach (TypeDefinition type in DotNetReflection._g450 (_g204)) {
			if (App._g84) {
				return;
			}

			List<Copyright_LorriVik_g906> extensionMethods = _g909._g918 (type);
			if (extensionMethods != null) {
				foreach (Copyright_LorriVik_g906 methodResult in extensionMethods) {
					ExtractExtensionMethods (type, methodResult.Copyright_LorriVik_g386, methodResult._g385, methodResult._g279, methodResult._g907, methodResult._g908);
				}
			}
		}
	}

	/// <summary>
	/// Runs every extension method through ExtractMethod with isExtension set and hands the
	/// signatures of each method to _g3819 one method at a time. The zero-parameter functions and
	/// returning methods are then merged into the shared tables as in ExtractMembers.
	/// </summary>
	void ExtractExtensionMethods (TypeDefinition definition, string typeName, string shortTypeName, int typeParamCount, Mono.Collections.Generic.Collection<GenericParameter> genericParameters, MethodDefinition [] methods)
	{
		Dictionary<string, Copyright_LorriVik_g2891> zeroParamFunctions = null;
		HashSet<string> methodsWithParameters = null;
		List<_g4479> moreResumableMethods = null;
		Dictionary<string, _g2210> staticMethods = null;
		HashSet<string> instanceMethods = null;

		bool maybeConflictsWithProperty = typesWithCountProperty.Contains (typeName);

		for (int pass = 0; pass < methods.Length; ++pass) {
			if (App._g84) {
			   return;
			}
			// On a type that has a Count property, an extension named Count is skipped so it does
			// not compete with the property.
			if (!maybeConflictsWithProperty || methods [pass].Name != "Count") {
				List<_g3899> methodSignatures = new List<_g3899> ();
				List<_g4479> extensionMemberSignatures = new List<_g4479> ();
				ExtractMethod (definition, true, methods [pass], typeName, shortTypeName, typeParamCount, false, genericParameters, ref staticMethods, ref instanceMethods, ref moreResumableMethods,
					ref zeroParamFunctions, ref methodsWithParameters, methodSignatures, extensionMemberSignatures);
				_g3817._g3818._g3819 (methodSignatures);
				_g3817._g3818._g3819 (extensionMemberSignatures);
			}
		}

		if (zeroParamFunctions != null) {
			foreach (string name in zeroParamFunctions.Keys) {
				List<Copyright_LorriVik_g2891> existing;
				if (_g235.TryGetValue (name, out existing)) {
					existing.Add (zeroParamFunctions [name]);
				} else {
					_g235.Add (name, new List<Copyright_LorriVik_g2891> { zeroParamFunctions [name] });
				}
			}
		}
		if (moreResumableMethods != null) {
			foreach (_g4479 method in moreResumableMethods) {
				List<_g4479> existing;
				if (returningMethodsByName.TryGetValue (method._g4485, out existing)) {
					existing.Add (method);
				} else {
					returningMethodsByName.Add (method._g4485, new List<_g4479> { method });
				}
			}
		}
	}

	/// <summary>
	/// Rewrites a call to a returning method at position. It works like _g3867 but passes the
	/// parameter list to the matcher and forwards the found arguments to the member's rewrite.
	/// </summary>
	public bool _g3879 (ref string code, bool option, string qualifier, string memberName, ref int position)
	{
		List<_g4479> methods;
		if (returningMethodsByName.TryGetValue (memberName, out methods)) {
			foreach (_g4479 method in methods) {
				if (Copyright_LorriVik_g1961._g1967(code, method._g4485, position, _g337.Global, method.Copyright_LorriVik_g4486, method._g632, method._g4488, null, out string functionName, out string arguments,
					qualifier, out int replaceStart, out int replaceLength, method._g640, method._g4494.Copyright_LorriVik_g4691, option, _g200 ? _g335.Copyright_LorriVik_g337 : _g335.Visual_Basic, method._g643, method.Copyright_LorriVik_g641, false))
				{
					if (!Options.Copyright_LorriVik_g3986._g4029 && memberName != method._g4485) {
						code = _g3035.Copyright_LorriVik_g3076(code, position, method._g4485.Length, method._g4485);
					}
					// When the matcher found no argument text but _g343 is set and the method
					// takes parameters, the arguments are rebuilt from the code around the match
					// with _g1873.
					if (method._g343 && arguments.Length == 0 && method._g473 > 0) {
						arguments = _g1873.Copyright_LorriVik_g1876(code, position, replaceLength, method._g643);
					}
					int beginCount = replaceStart;
					method._g4494.Copyright_LorriVik_g4701(ref code, functionName, ref replaceStart, ref replaceLength, arguments, out bool wasFunctionProcedure);
					position += (replaceStart - beginCount);
					return true;
				}
			}
		}
		return false;
	}

	public void Copyright_LorriVik_g3841 (ref string code, bool option, string qualifier)
	{
		for (int pass = 0; pass < propertiesWithParameters.Count; ++pass) {
			propertiesWithParameters [pass]._g2890 (ref code, option, qualifier, _g200);
		}
	}

	/// <summary>
	/// Tries each constructor signature stored under the short type name and stops at the first
	/// that rewrites the code; the argument-list start is found again on each try from the current
	/// code.
	/// </summary>
	public bool _g3840 (ref string code, StringBuilder output, List<string> lines, int lineIndex, string shortTypeName, string qualifier, int position, ref bool changed, bool option, LineConverter.ConversionState context)
	{
		List<_g3899> signatures;
		if (constructorSignaturesByName.TryGetValue (shortTypeName, out signatures)) {
			foreach (_g3899 method in signatures) {
				int beginArgListCharPos = _g659._g670(code, shortTypeName, position);
				if (method.Copyright_LorriVik_g3901 (ref code, beginArgListCharPos, qualifier, position, output, lines, lineIndex, ref changed, option, context)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Tries each method signature with this name, in registration order, and stops at the first
	/// that handles the call.
	/// </summary>
	public bool _g3839 (ref string code, StringBuilder output, List<string> lines, int lineIndex, bool qualified, string qualifier, string methodName, int position, ref bool changed, bool option, LineConverter.ConversionState context)
	{
		List<_g3899> signatures;
		if (methodSignaturesByName.TryGetValue (methodName, out signatures)) {
			foreach (_g3899 method in signatures) {
				if (method._g3902 (ref code, position, qualifier, qualified, output, lines, lineIndex, _g200, ref changed, option, context)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Appends to the short-name list and keeps the first registration per full name; later
	/// duplicates are reachable only through the list.
	/// </summary>
	void AddEnumerableType (string typeName, string shortTypeName, int typeParamCount)
	{
		EnumerableType method = new EnumerableType (typeName, typeParamCount);
		List<EnumerableType> types;
		if (enumerableTypes.TryGetValue (shortTypeName, out types)) {
			types.Add (method);
		} else {
			enumerableTypes.Add (shortTypeName, new List<EnumerableType> ());
			enumerableTypes [shortTypeName].Add (method);
		}
		if (!enumerableTypesByName.ContainsKey (typeName)) {
			enumerableTypesByName.Add (typeName, method);
		}
	}

	/// <summary>
	/// True when some type with this short name matches the full name and arity according to
	/// _g2637.
	/// </summary>
	public bool _g438 (string typeName, string shortTypeName, int typeParamCount)
	{
		List<EnumerableType> types;
		return enumerableTypes.TryGetValue (shortTypeName, out types) && Copyright_LorriVik_g2541._g2637<EnumerableType> (typeName, typeParamCount, types) != null;
	}

	public bool Copyright_LorriVik_g3881 (string typeName)
	{
		return enumerableTypesByName.ContainsKey (typeName);
	}

	void AddQueryableType (string typeName, string shortTypeName, int typeParamCount)
	{
		QueryableType method = new QueryableType (typeName, typeParamCount);
		List<QueryableType> types;
		if (queryableTypes.TryGetValue (shortTypeName, out types)) {
			types.Add (method);
		} else {
			queryableTypes.Add (shortTypeName, new List<QueryableType> ());
			queryableTypes [shortTypeName].Add (method);
		}
		if (!queryableTypesByName.ContainsKey (typeName)) {
			queryableTypesByName.Add (typeName, method);
		}
	}

	public bool _g439 (string typeName, string shortTypeName, int typeParamCount)
	{
		List<QueryableType> types;
		return queryableTypes.TryGetValue (shortTypeName, out types) && Copyright_LorriVik_g2541._g2637<QueryableType> (typeName, typeParamCount, types) != null;
	}

	public bool _g3883 (string typeName)
	{
		return queryableTypesByName.ContainsKey (typeName);
	}

	void AddAsQueryableType (string shortTypeName, string typeName, int typeParamCount)
	{
		_g487 method = new _g487 (typeName, typeParamCount);
		List<_g487> types;
		if (asQueryableTypes.TryGetValue (shortTypeName, out types)) {
			types.Add (method);
		} else {
			asQueryableTypes.Add (shortTypeName, new List<_g487> ());
			asQueryableTypes [shortTypeName].Add (method);
		}
		if (!asQueryableTypesByName.ContainsKey (typeName)) {
			asQueryableTypesByName.Add (typeName, method);
		}
	}

	void AddAsEnumerableType (string shortTypeName, string typeName, int typeParamCount)
	{
		_g487 method = new _g487 (typeName, typeParamCount);
		List<_g487> types;
		if (asEnumerableTypes.TryGetValue (shortTypeName, out types)) {
			types.Add (method);
		} else {
			asEnumerableTypes.Add (shortTypeName, new List<_g487> ());
			asEnumerableTypes [shortTypeName].Add (method);
		}
		if (!asEnumerableTypesByName.ContainsKey (typeName)) {
			asEnumerableTypesByName.Add (typeName, method);
		}
	}

	public bool Copyright_LorriVik_g3886 (string typeName, string shortTypeName, int typeParamCount)
	{
		List<_g487> types;
		return asEnumerableTypes.TryGetValue (shortTypeName, out types) && Copyright_LorriVik_g2541._g2637<_g487> (typeName, typeParamCount, types) != null;
	}
	/// <summary>
	/// Needs an exact full-name hit and an equal arity; a different arity under the same name gives
	/// false.
	/// </summary>
	public bool _g3887 (string typeName, int typeParamCount)
	{
		_g487 method;
		if (asEnumerableTypesByName.TryGetValue (typeName, out method) && method._g279 == typeParamCount) {
			return true;
		}
		return false;
	}

	public bool _g3888 (string typeName, string shortTypeName, int typeParamCount)
	{
		List<_g487> types;
		return asQueryableTypes.TryGetValue (shortTypeName, out types) && Copyright_LorriVik_g2541._g2637<_g487> (typeName, typeParamCount, types) != null;
	}

	public bool _g3889 (string typeName, int typeParamCount)
	{
		_g487 method;
		if (asQueryableTypesByName.TryGetValue (typeName, out method) && method._g279 == typeParamCount) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Returns the parameter list of the delegate that FindDelegateSignature picks, or null when
	/// none matches.
	/// </summary>
	public List<_g4213> _g3832 (string typeName, int typeParamCount)
	{
		_g3940 signature = FindDelegateSignature (typeName, typeParamCount);
		if (signature != null) {
			return signature._g643;
		}
		return null;
	}

	private void AddDelegateSignature (string shortTypeName, _g3940 signature)
	{
		List<_g3940> signatures;
		if (delegateSignatures.TryGetValue (shortTypeName, out signatures)) {
			signatures.Add (signature);
		} else {
			delegateSignatures.Add (shortTypeName, new List<_g3940> ());
			delegateSignatures [shortTypeName].Add (signature);
		}
		delegateTypeNames.Add (signature._g280);
	}

	public _g3940 _g3824 (string typeName, int typeParamCount)
	{
		string key = _g2309._g2360(typeName);
		List<_g3940> signatures;
		if (delegateSignatures.TryGetValue (key, out signatures)) {
			foreach (_g3940 signature in signatures) {
				if (signature._g279 == typeParamCount) {
					if (signature._g280 == typeName || Copyright_LorriVik_g2541.Copyright_LorriVik_g2641 (typeName, signature._g280)) {
						return signature;
					}
				}
			}
		}
		return null;
	}

	public bool Copyright_LorriVik_g3891 (string typeName)
	{
		return delegateTypeNames.Contains (typeName);
	}

	public bool _g3827 (string typeName, int typeParamCount)
	{
		string matchedName;
		return _g3827 (typeName, typeParamCount, out matchedName);
	}
	/// <summary>
	/// An arity of -1 accepts any entry; on success matchedName is the stored full name, and
	/// otherwise it is "".
	/// </summary>
	public bool _g3827 (string typeName, int typeParamCount, out string matchedName)
	{
		string key = _g2309._g2360(typeName);
		List<_g3940> signatures;
		if (delegateSignatures.TryGetValue (key, out signatures)) {
			foreach (_g3940 signature in signatures) {
				if (typeParamCount == -1 || signature._g279 == typeParamCount) {
					if (signature._g280 == typeName || Copyright_LorriVik_g2541.Copyright_LorriVik_g2641 (typeName, signature._g280)) {
						matchedName = signature._g280;
						return true;
					}
				}
			}
		}
		matchedName = "";
		return false;
	}

	private _g3940 FindDelegateSignature (string typeName, int typeParamCount)
	{
		string key = _g2309._g2360(typeName);
		List<_g3940> signatures;
		if (delegateSignatures.TryGetValue (key, out signatures)) {
			return Copyright_LorriVik_g2541._g2637<_g3940> (typeName, typeParamCount, signatures);
		}
		return null;
	}

	public bool _g185 (string code, string qualifier, string memberName, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, bool strict)
	{
		bool noParams;
		_g4479 method;
		method = FindMember (code, Copyright_LorriVik_g336.None, qualifier, ref qualifierTypeName, ref qualifierArguments, ref qualifierSuffix, memberName, strict, out noParams);
		if (method != null && method._g4490) {
			if (strict && method._g4494.Copyright_LorriVik_g4696) {
				return true;
			}
			return method._g4494.Copyright_LorriVik_g2661;
		}
		return false;
	}

	/// <summary>
	/// Looks up a member of any kind and reports which kind it is. withoutArguments is true when
	/// the use had no parameter list and the member either lacks _g4490 or its _g4494 lacks _g2660.
	/// All outputs are false when nothing is found.
	/// </summary>
	public bool Copyright_LorriVik_g186 (string code, string qualifier, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, string memberName, bool strict, out bool isField, out bool isMethod, out bool isProperty, out bool propertyFlag, out bool withoutArguments)
	{
		isField = false;
		isMethod = false;
		isProperty = false;
		propertyFlag = false;
		withoutArguments = false;
		bool noParams;
		_g4479 method;
		method = FindMember (code, Copyright_LorriVik_g336.None, qualifier, ref qualifierTypeName, ref qualifierArguments, ref qualifierSuffix, memberName, strict, out noParams);
		if (method != null) {
			switch (method._g3530) {
			case Copyright_LorriVik_g336.Fields:
				isField = true;
				break;
			case Copyright_LorriVik_g336.Methods:
				isMethod = true;
				break;
			case Copyright_LorriVik_g336.Properties:
				isProperty = true;
				propertyFlag = method._g4492;
				break;
			}
			withoutArguments = noParams && (!method._g4490 || !method._g4494._g2660);
			return true;
		}
		return false;
	}

	private void AddPublicMember (_g4479 member)
	{
		List<_g4479> members;
		if (publicMembersByName.TryGetValue (member._g4485, out members)) {
			members.Add (member);
			return;
		}
		publicMembersByName.Add (member._g4485, new List<_g4479> () { member });
	}

	/// <summary>
	/// Keeps the first field of each name per type; a later field with the same name is ignored.
	/// </summary>
	void AddField (string shortTypeName, _g4479 member)
	{
		if (!fieldsByType.ContainsKey (shortTypeName)) {
			fieldsByType.Add (shortTypeName, new Dictionary<string, _g4479> ());
		}
		if (!fieldsByType [shortTypeName].ContainsKey (member._g4485)) {
			fieldsByType [shortTypeName].Add (member._g4485, member);
		}
	}

	void AddProperty (string shortTypeName, _g4479 member, bool isAbstract)
	{
		if (!isAbstract) {
			if (!propertiesByType.ContainsKey (shortTypeName)) {
				propertiesByType.Add (shortTypeName, new Dictionary<string, _g4479> ());
			}
			if (!propertiesByType [shortTypeName].ContainsKey (member._g4485)) {
				propertiesByType [shortTypeName].Add (member._g4485, member);
			}
		}
	}

	void AddMethod (string shortTypeName, _g4479 member, bool isAbstract)
	{
		if (!isAbstract) {
			List<_g4479> members;
			if (methodsByType.TryGetValue (shortTypeName, out members)) {
				members.Add (member);
			} else {
				methodsByType.Add (shortTypeName, new List<_g4479>{ member });
			}
		}
	}

	/// <summary>
	/// A match used without parameters counts as no match here, even when a method was found.
	/// </summary>
	public bool _g3843 (string code, string qualifier, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, string memberName)
	{
		_g4479 method;
		bool noParams;
		method = FindMember (code, Copyright_LorriVik_g336.Methods, qualifier, ref qualifierTypeName, ref qualifierArguments, ref qualifierSuffix, memberName, false, out noParams);
		if (noParams) {
			return false;
		}
		if (method != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same rule as _g3843 but for properties; on a match propertyFlag carries the member's _g4492.
	/// </summary>
	public override bool _g178(string code, string qualifier, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, string memberName, out bool propertyFlag)
	{
		propertyFlag = false;
		bool noParams;

		_g4479 method;
		method = FindMember(code, Copyright_LorriVik_g336.Properties, qualifier, ref qualifierTypeName, ref qualifierArguments, ref qualifierSuffix, memberName, false, out noParams);
		if (noParams) {
			return false;
		}
		if (method != null) {
			propertyFlag = method._g4492;
			return true;
		}
		return false;
	}

	public bool _g3897 (string propertyName, string shortTypeName)
	{
		if (propertiesByType.TryGetValue (shortTypeName, out Dictionary<string, _g4479> methods)) {
			if (methods.ContainsKey (propertyName)) {
				return true;
			}
		}
		return false;
	}
	public override bool _g179(string code, string shortTypeName, string target, int typeParamCount)
	{
		string matchedType = "";
		List<_g4479> methods;
		Dictionary<string, _g4479> properties;
		Dictionary<string, _g4479> fields;
		Dictionary<string, Copyright_LorriVik_g481> events;
		if (methodsByType.TryGetValue(shortTypeName, out methods)) {
			foreach (_g4479 method in methods) {
				// Members with _g4487 set are skipped; this check applies to methods and
				// properties only.
				if (!method._g4487) {
					if (_g659._g668(method._g632, code) > -1) {
						if (method._g4488 == typeParamCount) {
							bool matches;
							if (matchedType.Length > 0) {
								if (method._g632 == matchedType) {
									matches = true;
								} else {
									matches = false;
								}
							} else {
								if (Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(code, method._g632)) {
									matches = true;
									matchedType = method._g632;
								} else {
									matches = false;
								}
							}
							if (matches) {
								_g4707._g3818._g4740 (method, target, _g200);
							}
						}
					}
				}
			}
		}
		if (propertiesByType.TryGetValue(shortTypeName, out properties)) {
			foreach (KeyValuePair<string, _g4479> entry in properties) {
				_g4479 property;
				property = entry.Value;
				if (!property._g4487) {
					if (_g659._g668(property._g632, code) > -1) {
						if (property._g4488 == typeParamCount) {
							bool matches;
							if (matchedType.Length > 0) {
								if (property._g632 == matchedType) {
									matches = true;
								} else {
									matches = false;
								}
							} else {
								if (Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(code, property._g632)) {
									matches = true;
									matchedType = property._g632;
								} else {
									matches = false;
								}
							}
							if (matches) {
								_g4707._g3818.Copyright_LorriVik_g4741 (property, target, _g200);
							}
						}
					}
				}
			}
		}
		if (fieldsByType.TryGetValue(shortTypeName, out fields)) {
			foreach (KeyValuePair<string, _g4479> entry in fields) {
				_g4479 field;
				field = entry.Value;
				if (_g659._g668(field._g632, code) > -1) {
					if (field._g4488 == typeParamCount) {
						bool matches;
						if (matchedType.Length > 0) {
							if (field._g632 == matchedType) {
								matches = true;
							} else {
								matches = false;
							}
						} else {
							if (Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(code, field._g632)) {
								matches = true;
								matchedType = field._g632;
							} else {
								matches = false;
							}
						}
						if (matches) {
							_g4707._g3818._g4742 (field, target, _g200);
						}
					}
				}
			}
		}
		// Events have no arity, so they are matched on the type name alone.
		if (_g197.TryGetValue(shortTypeName, out events)) {
			foreach (KeyValuePair<string, Copyright_LorriVik_g481> entry in events) {
				Copyright_LorriVik_g481 Event;
				Event = entry.Value;
				if (_g659._g668(Event._g482, code) > -1) {
					bool matches;
					if (matchedType.Length > 0) {
						if (Event._g482 == matchedType) {
							matches = true;
						} else {
							matches = false;
						}
					} else {
						if (Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(code, Event._g482)) {
							matches = true;
							matchedType = Event._g482;
						} else {
							matches = false;
						}
					}
					if (matches) {
						_g4707._g3818._g4743 (Event, target);
					}
				}
			}
		}
		return matchedType.Length > 0;
	}
	/// <summary>
	/// Resolves the result type of a member use. When no member is found but the qualifier has a
	/// type name and a suffix, _g873 may still supply the answer. When a member is found, strict
	/// mode or a use without parameters needs _g582 to succeed; otherwise _g634 is tried and the
	/// member's stored types are the fallback.
	/// </summary>
	public override bool _g180(string code, string qualifier, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, string memberName, out string resultType, out string resultReturnType, out string resultEndArrow, bool strict)
	{
		resultType = "";
		resultReturnType = "";
		resultEndArrow = "";
		if (code.Length == 0) {
			return false;
		}

		_g4479 method;
		bool noParams;
		method = FindMember(code, Copyright_LorriVik_g336.None, qualifier, ref qualifierTypeName, ref qualifierArguments, ref qualifierSuffix, memberName, strict, out noParams);

		if (method == null && qualifierTypeName != null && qualifierTypeName.Length > 0 && qualifierSuffix != null && qualifierSuffix.Length > 0) {
			if (Copyright_LorriVik_g866._g873 (memberName, qualifierTypeName, qualifierSuffix, out resultType, out resultEndArrow, out resultReturnType)) {
				return true;
			}
		}
		if (method != null) {
			if (method._g4490) {
				if (strict || noParams) {
					if (method._g4494._g582 (code, noParams, out string builtInType, out string ret, out string returnTypeEndArrow, false)) {
						resultType = builtInType;
						resultReturnType = ret;
						resultEndArrow = returnTypeEndArrow;
						return true;
					} else {
						return false;
					}
				} else {
					if (method._g4494._g634 (code, out string builtInType, out string ret, out string returnTypeEndArrow, false)) {
						resultType = builtInType;
						resultReturnType = ret;
						resultEndArrow = returnTypeEndArrow;
					} else {
						resultType = method._g4494._g290;
						resultReturnType = method._g4494._g2659;
						resultEndArrow = method._g4494.Copyright_LorriVik_g291;
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Finds the public member a use in the code refers to. Only the returned candidate sets
	/// noParams. qualifierTypeName is filled in the first time it is needed and then reused for
	/// later candidates and returned to the caller.
	/// </summary>
	private _g4479 FindMember(string code, Copyright_LorriVik_g336 memberKind, string qualifier, ref string qualifierTypeName, ref string qualifierArguments, ref string qualifierSuffix, string memberName, bool strict, out bool noParams)
	{
		noParams = false;
		if (publicMembersByName == null || publicMembersByName.Count == 0) {
			return null;
		}

		if (code.Length == 0) {
			return null;
		}

		List<_g4479> candidates;
		if (!publicMembersByName.TryGetValue(memberName, out candidates)) {
			// A name not found as written is retried without a leading "get_", so "get_Length"
			// finds "Length".
			if (_g659._g663 (memberName, "get_")) {
				string propertyName;
				propertyName = memberName.Substring ("get_".Length);
				if (!publicMembersByName.TryGetValue(propertyName, out candidates)) {
					return null;
				}
			} else {
				return null;
			}
		}

		for (int pass = 0; pass < candidates.Count; ++pass) {
			if (memberKind == Copyright_LorriVik_g336.None || memberKind == candidates[pass]._g3530) {
				bool withoutParams;
				if (Copyright_LorriVik_g1961.Copyright_LorriVik_g1976 (code, candidates [pass]._g3530, memberName, candidates [pass]._g473, candidates [pass]._g349, false, candidates [pass]._g350, out withoutParams)) {
					if (!strict || candidates[pass]._g4490 && candidates[pass]._g4494._g4690) {
						if (!withoutParams || candidates[pass]._g4490 && candidates[pass]._g4494.Copyright_LorriVik_g4691) {
							bool typeMissing = false;
							// The candidate is accepted when its flag is set and the qualifier
							// itself matches its declaring type. It is also accepted when the
							// qualifier's parsed type name matches, and either there are arguments
							// or both of _g589's values are -1.
							if (candidates[pass].Copyright_LorriVik_g4486) {
								if (Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(qualifier, candidates[pass]._g632)) {
									typeMissing = true;
								}
							}
							if (qualifierTypeName == null) {
								Copyright_LorriVik_g2541._g180 (qualifier, out qualifierTypeName, out qualifierArguments, out qualifierSuffix, false, false);
							}
							if (qualifierTypeName.Length > 0 && Copyright_LorriVik_g2541.Copyright_LorriVik_g2641(qualifierTypeName, candidates[pass]._g632)) {
								if (qualifierArguments.Length == 0) {
									if (candidates[pass]._g589.Copyright_LorriVik_g471 == -1 && candidates[pass]._g589.Copyright_LorriVik_g556 == -1) {
										typeMissing = true;
									}
								} else {
									typeMissing = true;
								}
							}

							if (typeMissing) {
								if (candidates[pass]._g3530 == Copyright_LorriVik_g336.Methods && candidates[pass]._g473 > 0 && candidates[pass]._g643 != null) {
									int idx = _g2309._g2348(code, 0, qualifier + "." + candidates[pass]._g4485);
									if (idx > -1) {
										int methodsNamespaceCount = Copyright_LorriVik_g301._g309(code, idx);
										if (methodsNamespaceCount > -1) {
											string args = Copyright_LorriVik_g301._g307(code, idx, methodsNamespaceCount);
											if (args.Length > 0) {
												List<int> csharpArgStarts;
												_g2929.Copyright_LorriVik_g2931(ref args, candidates[pass]._g473, candidates[pass]._g643, out csharpArgStarts, out bool lastParamIsExtended);
												if (lastParamIsExtended || candidates[pass].Copyright_LorriVik_g641 && _g572._g579(_g3035._g3080(args, ','), candidates[pass]._g473, candidates[pass]._g640, candidates[pass]._g643)) {
													continue;
												}
											}
										}
									}
								}

								noParams = withoutParams;
								return candidates[pass];
							}
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// These sets are static, so every instance shares them and each type plus arity is checked
	/// once per process.
	/// </summary>
	static HashSet<string> asEnumerableCheckedTypes = new HashSet<string>();
	static HashSet<string> asQueryableCheckedTypes = new HashSet<string>();

	/// <summary>
	/// Records one enumerable type by full name and arity so _g2637 can pick it from the short-name
	/// list.
	/// </summary>
	private class EnumerableType : Copyright_LorriVik_g3116
	{
		public int _g279 { get; private set; }
		public string _g280 { get; private set; }

		public EnumerableType(string typeName, int typeParamCount)
		{
			_g280 = typeName;
			_g279 = typeParamCount;
		}
	}

	private class QueryableType : Copyright_LorriVik_g3116
	{
		public int _g279 { get; private set; }
		public string _g280 { get; private set; }

		public QueryableType(string typeName, int typeParamCount)
		{
			_g280 = typeName;
			_g279 = typeParamCount;
		}
	}
}
