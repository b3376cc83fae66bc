/// <summary>
/// Keyword texts under the names of the obfuscated rewriter family. The members are numbered in the
/// declaration order of Keywords (from _g2230 on), so each one returns the Keywords field of the same
/// place; the last four are the C# words that the table lacks. One keyword may be reached under
/// several spellings of its name.
/// </summary>
internal static partial class _g2229
{
	public static string Copyright_LorriVik_g2230 => Keywords.Aggregate;
	public static string _g2249 => Keywords.AddressOf;
	public static string _g2251 => Keywords.AddHandler;
	public static string _g2252 => Keywords.And;
	public static string _g2253 => Keywords.AndAlso;
	public static string _g2254 => Keywords.As;
	public static string Copyright_LorriVik_g2255 => Keywords.Base;
	public static string _g2256 => Keywords.Break;
	public static string Copyright_LorriVik_g2260 => Keywords.CaseElse;
	public static string _g2261 => Keywords.Case;
	public static string _g2262 => Keywords.Catch;
	public static string Copyright_LorriVik_g2265 => Keywords.Continue;
	public static string _g2266 => Keywords.ContinueDo;
	public static string _g2267 => Keywords.ContinueFor;
	public static string _g2268 => Keywords.ContinueWhile;
	public static string Copyright_LorriVik_g2270 => Keywords.Default;
	public static string ElvaLin_g2270 => Keywords.Default;
	public static string _g2272 => Keywords.Dim;
	public static string _g2274 => Keywords.DoUntil;
	public static string Copyright_LorriVik_g2275 => Keywords.DoWhile;
	public static string _g2277 => Keywords.Each;
	public static string _g2278 => Keywords.Else;
	public static string _g2279 => Keywords.ElseSpaceIf;
	public static string _g2283 => Keywords.EndEnum;
	public static string _g2286 => Keywords.EndGet;
	public static string _g2292 => Keywords.EndProperty;
	public static string _g2294 => Keywords.EndSelect;
	public static string Copyright_LorriVik_g2295 => Keywords.EndSet;
	public static string ElvaLin_g2295 => Keywords.EndSet;
	public static string _g2297 => Keywords.EndSub;
	public static string _g2304 => Keywords.Erase;
	public static string _g2308 => Keywords.ExitDo;
	public static string _g2309 => Keywords.ExitFor;
	public static string Copyright_LorriVik_g2310 => Keywords.ExitFunction;
	public static string _g2311 => Keywords.ExitOperator;
	public static string _g2312 => Keywords.ExitProperty;
	public static string _g2313 => Keywords.ExitSelect;
	public static string Copyright_LorriVik_g2315 => Keywords.ExitTry;
	public static string _g2316 => Keywords.ExitWhile;
	public static string _g2318 => Keywords.False;
	public static string _g2319 => Keywords.Finally;
	public static string Copyright_LorriVik_g2320 => Keywords.For;
	public static string _g2322 => Keywords.From;
	public static string _g2323 => Keywords.Function;
	public static string _g2324 => Keywords.Get;
	public static string Copyright_LorriVik_g2325 => Keywords.Handles;
	public static string _g2326 => Keywords.If;
	public static string _g2327 => Keywords.Implements;
	public static string Copyright_LorriVik_g2330 => Keywords.Inherits;
	public static string _g2332 => Keywords.Int;
	public static string _g2334 => Keywords.Internal;
	public static string Copyright_LorriVik_g2335 => Keywords.IsNot;
	public static string _g2336 => Keywords.Is;
	public static string _g2338 => Keywords.Iterator;
	public static string _g2341 => Keywords.LoopUntil;
	public static string _g2342 => Keywords.LoopWhile;
	public static string _g2348 => Keywords.New;
	public static string _g2349 => Keywords.Next;
	public static string Copyright_LorriVik_g2350 => Keywords.Not;
	public static string _g2351 => Keywords.Nothing;
	public static string _g2354 => Keywords.Null;
	public static string _g2356 => Keywords.Of;
	public static string _g2357 => Keywords.Operator;
	public static string _g2359 => Keywords.Or;
	public static string Copyright_LorriVik_g2360 => Keywords.OrElse;
	public static string _g2362 => Keywords.Overloads;
	public static string _g2369 => Keywords.Private;
	public static string _g2371 => Keywords.Protected;
	public static string _g2372 => Keywords.Public;
	public static string _g2373 => Keywords.RaiseEvent;
	public static string _g2378 => Keywords.RemoveHandler;
	public static string Copyright_LorriVik_g2380 => Keywords.Return;
	public static string _g2382 => Keywords.Select;
	public static string _g2383 => Keywords.Set;
	public static string _g2387 => Keywords.Static;
	public static string _g2392 => Keywords.Sub;
	public static string _g2393 => Keywords.Switch;
	public static string _g2394 => Keywords.This;
	public static string Copyright_LorriVik_g2395 => Keywords.Then;
	public static string _g2396 => Keywords.Throw;
	public static string _g2397 => Keywords.To;
	public static string _g2398 => Keywords.True;
	public static string _g2399 => Keywords.Try;
	public static string _g2403 => Keywords.Value;
	public static string _g2404 => Keywords.Var;
	public static string _g2408 => Keywords.While;
	public static string _g2411 => Keywords.With;
	public static string _g2413 => Keywords.Xor;
	public static string _g2414 => Keywords.Yield;
	/// <summary>The C# null literal.</summary>
	public const string _g2415 = "null";
	public const string Copyright_LorriVik_g2415 = _g2415;
	public const string ElvaLin_g2415 = _g2415;
	/// <summary>The C# base-class qualifier.</summary>
	public const string _g2416 = "base";
	/// <summary>The C# current-instance qualifier.</summary>
	public const string _g2417 = "this";
	/// <summary>The C# object-creation keyword.</summary>
	public const string _g2418 = "new";
}
